/*
 * Four main-invoice kinds; PosSales and SalesReturns are aliases of Exit and Transparent.
 */
namespace DomainServices.Dto.Spinning;
public enum CheckMainInvoiceType
{
    PurchaseReturn = 0,
    Sales = 1,
    Exit = 2,
    Transparent = 3,
    PosSales = Exit,
    SalesReturns = Transparent
}
