/*
 * Entry note kinds numbered 1 to 4; each later name is an alias, so WithoutPO and OpenningBlance
 * both equal FirstInventory (1) and compare equal to it.
 */
namespace DomainServices.Entities.SparePartEntities
{
    public enum EntryNoteType
    {
        FirstInventory = 1,
        EntryNote = 2,
        EntryNoteWithPurchaseOrder = 3,
        PurchaseReturn = 4,
        WithoutPO = FirstInventory,
        ByVendor = EntryNote,
        WithPO = EntryNoteWithPurchaseOrder,
        OpenningBlance = FirstInventory,
        SparePartEntryNote = EntryNote,
        PurchaseOrder = EntryNoteWithPurchaseOrder,
        Return = PurchaseReturn
    }
}
