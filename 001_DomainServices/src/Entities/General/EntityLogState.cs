/*
 * Log states: Deleted is 2, Modified is 3 and Added is 4.
 */
namespace DomainServices.Entities.General;
public enum EntityLogState
{
    Deleted = 2,
    Modified = 3,
    Added = 4
}
