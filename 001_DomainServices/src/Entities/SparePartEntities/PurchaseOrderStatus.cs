/*
 * Purchase order states: New 0, Approve 1, Reject 2, Modify 3.
 */
namespace DomainServices.Entities.SparePartEntities;
public enum PurchaseOrderStatus
{
    New = 0,
    Approve = 1,
    Reject = 2,
    Modify = 3
}
