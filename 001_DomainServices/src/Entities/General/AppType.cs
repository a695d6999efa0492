/*
 * Application kinds; SpareParts is an alias of SparePart (0) and Default equals Spinning (1).
 */
namespace DomainServices.Entities.General;
public enum AppType
{
    SparePart = 0,
    Spinning = 1,
    SpareParts = SparePart,
    Default = Spinning
}
