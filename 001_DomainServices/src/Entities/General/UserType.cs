/*
 * User kinds; Maker is an alias of General (2) and secend of SparePart (0).
 */
namespace DomainServices.Entities.General
{
    public enum UserType
    {
        SparePart = 0,
        Spinning = 1,
        General = 2,
        Maker = General,
        secend = SparePart
    }
}
