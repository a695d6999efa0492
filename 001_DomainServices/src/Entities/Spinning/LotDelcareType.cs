/*
 * Lot declaration basis: ByRowMaterials (0) or ByReadyMaterials (1).
 */
namespace DomainServices.Entities.Spinning;
public enum LotDelcareType
{
    ByRowMaterials=0,
    ByReadyMaterials=1
}
