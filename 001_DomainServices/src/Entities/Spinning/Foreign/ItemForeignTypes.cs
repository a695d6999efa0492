/*
 * Declares enums and plain classes for stock documents and their lines, permissions, barcodes,
 * item details, inventories and view-like rows. Every class in this namespace except the static
 * SpinningEnums holder carries [NotMapped]. StockAdjustment, StockOptimization, Permission_S and
 * RequestListForManfucturingOrder each hold a line collection, and each line class has a Header
 * reference back to its document. ForeignNamed objects take the place of related records where
 * only an ID and a name are kept.
 */
using System.ComponentModel.DataAnnotations.Schema;

// Types read only by the foreign parts of ItemRepository and ItemStockRepository (code that reads
// tables and views this product's database does not have). None of them is in the EF model.
namespace DomainServices.Entities.Spinning
{
    /// <summary>
    /// The values are explicit and jump from 7 to 13. There is no 0 member, so
    /// default(MainInvoiceType), which is what an unset DocType holds, matches no name.
    /// </summary>
    public enum MainInvoiceType { Purchase = 1, Sales = 2, Purchase_Return = 3, Sales_Return = 4, Transfer = 5, Input_Stock = 6, Actual_Balance = 7, StockAdjusting = 13 }
    /// <summary>
    /// This enum has no explicit values, so its members are numbered 0 to 5 in order, and
    /// reordering them changes the number each name stands for.
    /// </summary>
    public enum AddingType { PurchaseReturn, Sales, PosSales, SalesReturns, StoreReleaseVoucherForItem, StoreReceiptVoucherForItem }
    public enum CurrencyType { S, USD }
    /// <summary>
    /// The nested enums are reached through the class, as with SpinningEnums.ItemCategoryType in
    /// ItemCategoryTypeRef.
    /// </summary>
    public static class SpinningEnums
    {
        public enum CorporateSetting { RawMaterials, SemiFinished_Packing }
        public enum ItemCategoryType { Mixing }
    }

    /// <summary>
    /// A minimal ID-and-name object used in place of a related record, for example
    /// LotInventory.Lot, ItemQuality.ItemCategory or ItemQuantity.Company.
    /// </summary>
    [NotMapped] public class ForeignNamed { public Guid ID { get; set; } public string? Name { get; set; } }
    [NotMapped] public class StoreInventory { public Guid ItemID { get; set; } public Guid? StoreID { get; set; } public decimal Balance { get; set; } }
    /// <summary>
    /// Item is a full Item object, while Lot is only a ForeignNamed, so a lot offers no more than
    /// its ID and name.
    /// </summary>
    [NotMapped] public class LotInventory
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public Guid ItemID { get; set; }
        public Item Item { get; set; }
        public Guid StoreID { get; set; }
        public decimal Balance { get; set; }
        public Guid LotId { get; set; }
        public ForeignNamed Lot { get; set; }
    }
    [NotMapped] public class StockAdjustment
    {
        public long Id { get; set; }
        public DateTime date { get; set; }
        public DateTime? PermissionDate { get; set; }
        public Guid StoreID { get; set; }
        public bool IsExtractionFromProduction { get; set; }
        public bool IsInStockAdjustment { get; set; }
        /// <summary>
        /// The collection has no initialiser, so it is null, not empty, until it is set.
        /// </summary>
        public ICollection<StockAdjustmentLine> StockAdjustmentLine { get; set; }
    }
    [NotMapped] public class StockAdjustmentLine
    {
        public Guid HeaderID { get; set; }
        public StockAdjustment Header { get; set; }
        public Guid ItemID { get; set; }
        public Guid? LotID { get; set; }
        public decimal Price { get; set; }
        public decimal UnitRate { get; set; }
        public decimal SecondaryQty { get; set; }
        /// <summary>
        /// Quantity and SecondaryQty are separate amounts, with UnitRate and IsSecondary alongside;
        /// the class stores them without converting one into the other.
        /// </summary>
        public bool IsSecondary { get; set; }
        public bool isAdd { get; set; }
        public decimal Quantity { get; set; }
    }
    /// <summary>
    /// Shaped like StockAdjustment, but its lines sit in mainInvoiceLine_InPuts and its DocType
    /// holds a MainInvoiceType.
    /// </summary>
    [NotMapped] public class StockOptimization
    {
        public long No { get; set; }
        public DateTime date { get; set; }
        public Guid StoreID { get; set; }
        public MainInvoiceType DocType { get; set; }
        public bool IsInStockAdjustment { get; set; }
        public ICollection<StockOptimizationLine> mainInvoiceLine_InPuts { get; set; }
    }
    [NotMapped] public class StockOptimizationLine
    {
        public Guid HeaderID { get; set; }
        public StockOptimization Header { get; set; }
        public Guid ItemID { get; set; }
        public Guid? LotID { get; set; }
        public decimal PriceAfterDiscount { get; set; }
        public decimal UnitRate { get; set; }
        public decimal SecondaryQty { get; set; }
        public bool IsSecondary { get; set; }
        public decimal QuantityInStock { get; set; }
        public decimal Quantity { get; set; }
    }
    /// <summary>
    /// Wraps one ObjectBehavior value; because Request is that enum's only member, an unset source
    /// still reads as Request.
    /// </summary>
    [NotMapped] public class PermissionSource { public DomainServices.Entities.Sales.ObjectBehavior ObjectBehavior { get; set; } }
    /// <summary>
    /// Client is declared nullable while Src is not, and neither is initialised, so both start as
    /// null.
    /// </summary>
    [NotMapped] public class Permission_S
    {
        public long No { get; set; }
        public DateTime date { get; set; }
        public Guid StoreID { get; set; }
        public PermissionSource Src { get; set; }
        public ForeignNamed? Client { get; set; }
        public ICollection<PermissionItem> PermissionItems { get; set; }
    }
    /// <summary>
    /// Unlike the other line classes here, PermissionItem has a Header object but no HeaderID, so
    /// it reaches its document only through that reference.
    /// </summary>
    [NotMapped] public class PermissionItem
    {
        public Guid Id { get; set; }
        public Permission_S Header { get; set; }
        public Guid ItemID { get; set; }
        public Guid? LotID { get; set; }
        public bool IsSecondary { get; set; }
        public decimal Quantity { get; set; }
    }
    /// <summary>
    /// PermissionDate and IsFinaleApprove belong to the document, while its lines keep only item,
    /// lot and quantity.
    /// </summary>
    [NotMapped] public class RequestListForManfucturingOrder
    {
        public long No { get; set; }
        public DateTime PermissionDate { get; set; }
        public bool IsFinaleApprove { get; set; }
        public Guid StoreID { get; set; }
        public ForeignNamed? Client { get; set; }
        public ICollection<RequestListForManfucturingOrderItem> RequestListForManfucturingOrderItems { get; set; }
    }
    [NotMapped] public class RequestListForManfucturingOrderItem
    {
        public Guid HeaderID { get; set; }
        public RequestListForManfucturingOrder Header { get; set; }
        public Guid ItemID { get; set; }
        public Guid? LotID { get; set; }
        public decimal Quantity { get; set; }
    }
    /// <summary>
    /// BarcodeType and Kind are plain ints and are not tied to any enum here.
    /// </summary>
    [NotMapped] public class ItemBarcode
    {
        public Guid ID { get; set; }
        public string? Barcode { get; set; }
        public int BarcodeType { get; set; }
        public bool SecondarUnit { get; set; }
        public decimal Price { get; set; }
        public bool AutoNumber { get; set; }
        public int Kind { get; set; }
        public bool isActive { get; set; }
        public decimal WeightFrom { get; set; }
        public decimal WeightTo { get; set; }
    }
    /// <summary>
    /// InWarehouseID and OutWarehouseID are both nullable, and the record itself does not require
    /// either one to be set.
    /// </summary>
    [NotMapped] public class StockRecord
    {
        public DateTime UnitDate { get; set; }
        public Guid ItemID { get; set; }
        public Guid? InWarehouseID { get; set; }
        public Guid? OutWarehouseID { get; set; }
        public long OperatingNO { get; set; }
        public decimal Count { get; set; }
    }
    /// <summary>
    /// Shares its simple name with the Inventory ItemUnit; in this class the ID may be null.
    /// </summary>
    [NotMapped] public class ItemUnit { public Guid? ID { get; set; } public string? Name { get; set; } }
    [NotMapped] public class AccTreeView { public Guid ID { get; set; } public long No { get; set; } public string? AccountName { get; set; } }
    [NotMapped] public class ItemQuality
    {
        public Guid ID { get; set; }
        public bool IsDeleted { get; set; }
        public string? Name { get; set; }
        public Guid ItemCategoryID { get; set; }
        public ForeignNamed ItemCategory { get; set; }
        public Guid ItemGroupID { get; set; }
        public ForeignNamed ItemGroup { get; set; }
    }
    /// <summary>
    /// Min, Max, ReplenishmentPoint, ExcessQuantity and EconomicOrderQuantity are stored against
    /// one ItemID and CompanyID pair.
    /// </summary>
    [NotMapped] public class ItemQuantity
    {
        public Guid ID { get; set; }
        public Guid ItemID { get; set; }
        public Guid CompanyID { get; set; }
        public ForeignNamed Company { get; set; }
        public decimal Min { get; set; }
        public decimal Max { get; set; }
        public decimal ReplenishmentPoint { get; set; }
        public decimal ExcessQuantity { get; set; }
        public decimal EconomicOrderQuantity { get; set; }
    }
    [NotMapped] public class ItemField { public Guid ID { get; set; } public Guid ItemID { get; set; } public string? FieldTitle { get; set; } }
    /// <summary>
    /// Holds only EmployeeId, while ItemExportDTO has both EmployeeId and EmployeeID.
    /// </summary>
    [NotMapped] public class ItemExport
    {
        public Guid ID { get; set; }
        public Guid ItemID { get; set; }
        public Guid EmployeeId { get; set; }
        public ForeignNamed Employee { get; set; }
        public Guid CountryId { get; set; }
        public ForeignNamed EmployeeCountry { get; set; }
    }
    [NotMapped] public class ItemFiles { public Guid ID { get; set; } public Guid ItemID { get; set; } public string? FileName { get; set; } public byte[]? FileData { get; set; } public string? FileType { get; set; } }
    [NotMapped] public class PurchaseRequestRef { public string? Code { get; set; } public long No { get; set; } public ForeignNamed Supplier { get; set; } }
    [NotMapped] public class PurchaseRequestItemRef { public string? Name { get; set; } public long No { get; set; } public ForeignNamed Unit { get; set; } public string? GroupName { get; set; } }
    /// <summary>
    /// PurchaseRequest and Item are small reference objects. Through them a request line carries
    /// its request's code, number and supplier, and its item's name, number, unit and group.
    /// </summary>
    [NotMapped] public class ItemPurchaseRequest
    {
        public Guid ID { get; set; }
        public Guid PurchaseRequestID { get; set; }
        public PurchaseRequestRef PurchaseRequest { get; set; }
        public Guid ItemId { get; set; }
        public PurchaseRequestItemRef Item { get; set; }
        public string? ItemUnit { get; set; }
        public decimal Count { get; set; }
        public DateTime? UnitDate { get; set; }
        public decimal PriceS { get; set; }
        public string? Notes { get; set; }
        public decimal RemAmount { get; set; }
        public decimal RemQty { get; set; }
        public decimal QtyInv { get; set; }
        public decimal AmountInv { get; set; }
        public decimal QtyRes { get; set; }
        public decimal AmountRes { get; set; }
    }
    [NotMapped] public class ItemBarCodes { public Guid ID { get; set; } public Guid ItemId { get; set; } public string? BarCode { get; set; } public Guid? ItemUnitId { get; set; } public ForeignNamed ItemUnit { get; set; } }
    /// <summary>
    /// The two currency fields are strings, so arithmetic on them needs a parse first.
    /// </summary>
    [NotMapped] public class ExchangeCurrency { public long ID { get; set; } public string? CurrencyUSD { get; set; } public string? CurrencyS { get; set; } }
    [NotMapped] public class ItemCardUnit { public string? Name { get; set; } public string? Name2 { get; set; } }
    [NotMapped] public class ItemCard { public ItemCategory ItemCategory { get; set; } public ItemCardUnit Unit { get; set; } }
    /// <summary>
    /// Min and Level are decimals; ReorderItemStock among the DTOs carries Minimum and ReorderLevel
    /// instead.
    /// </summary>
    [NotMapped] public class ReorderItem { public Guid ItemID { get; set; } public decimal Min { get; set; } public decimal Level { get; set; } }
    [NotMapped] public class ItemCategoryTypeRef { public SpinningEnums.ItemCategoryType CategoryType { get; set; } }
    [NotMapped] public class ItemUserTransaction { public long? OperatingNO { get; set; } }
    /// <summary>
    /// A view row with nullable keys, so a row can lack an item, warehouse or operating number;
    /// Quantity is decimal while Count is int.
    /// </summary>
    [NotMapped] public class VItemStock { public Guid? ItemID { get; set; } public Guid? WarehouseID { get; set; } public long? OperatingNO { get; set; } public decimal Quantity { get; set; } public int Count { get; set; } }
    /// <summary>
    /// Each row holds one Qty with an IsIn flag and an optional OperationDate.
    /// </summary>
    [NotMapped] public class VItemStockMovementRatio { public Guid? ItemID { get; set; } public Guid? WarehouseID { get; set; } public long? OperatingNO { get; set; } public decimal Qty { get; set; } public bool IsIn { get; set; } public DateTime? OperationDate { get; set; } }
    [NotMapped] public class VUserTransactionDetail
    {
        public DateTime TransactionDate { get; set; }
        public Guid ItemId { get; set; }
        public Guid? WarehouseID { get; set; }
        public string? WarehouseName { get; set; }
        public long? OperatingNO { get; set; }
        public decimal Quantity { get; set; }
        public decimal Count { get; set; }
    }
    /// <summary>
    /// Ratios has no initialiser, so it is null until it is set.
    /// </summary>
    [NotMapped] public class Mixings_ItemMixingRatio { public Guid ItemID { get; set; } public List<decimal> Ratios { get; set; } }
    [NotMapped] public class StandardItem { public Guid ItemId { get; set; } }
    /// <summary>
    /// The on-hand, on-ordered and reserved quantities are separate decimals, and the class holds
    /// no total.
    /// </summary>
    [NotMapped] public class StandardItemStock { public Guid ItemId { get; set; } public decimal OnHandQuantity { get; set; } public decimal OnOrderedQuantity { get; set; } public decimal ReservedQuantity { get; set; } }
    [NotMapped] public class Store { public Guid Id { get; set; } }
    /// <summary>
    /// Holds ItemId, StoreId and four decimals; StockMutationSummaryDTO keeps only Stock and
    /// OrderIn of them.
    /// </summary>
    [NotMapped] public class StockMutation { public Guid ItemId { get; set; } public Guid StoreId { get; set; } public decimal Stock { get; set; } public decimal OnOrder { get; set; } public decimal OrderIn { get; set; } public decimal OrderOut { get; set; } }
}

namespace DomainServices.Entities.Sales
{
    /// <summary>
    /// Request is the only member, so it is also the default value.
    /// </summary>
    public enum ObjectBehavior { Request }
}

namespace Infrastructure.Utilities
{
    /// <summary>
    /// First is 0 and therefore the default; Second is 1.
    /// </summary>
    public enum UnitType { First, Second }
}
