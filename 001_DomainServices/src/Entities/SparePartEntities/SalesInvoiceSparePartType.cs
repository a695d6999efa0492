/*
 * Spare-part sales invoice kinds; Return is an alias of SalesReturn (2).
 */
namespace DomainServices.Entities.SparePartEntities
{
    public enum SalesInvoiceSparePartType
    {
        Sales = 1,
        SalesReturn = 2,
        Return = SalesReturn
    }
}
