/*
 * Input main-invoice kinds numbered 1 to 4; the four later names alias them one to one, so
 * ReturnFormCustomer equals Entry (4).
 */
namespace DomainServices.Entities.Spinning
{
    public enum MainInvoiceType_Input
    {
        FirstInventory = 1,
        Purchases = 2,
        PurchaseReturn = 3,
        Entry=4,
        // Names used by ItemRepository.ItemStatusAsync (as MainInvoicestatus).
        ReceiptFromLocalSupplier = FirstInventory,
        ReceiptFromExternalSupplier = Purchases,
        ReturnFormProductionUnits = PurchaseReturn,
        ReturnFormCustomer = Entry
    }
}
