/*
 * Technician exit note states: Pending is 0 and Deported is 1.
 */
namespace DomainServices.Entities.SparePartEntities;
public enum ExiteNoteByTechnicianStatus
{
    Pending = 0,
    Deported = 1
}
