/*
 * Declares flat row shapes for item stock, stock summaries, reorder and period movement, and for
 * an item's quality, quantity limits, fields, export, files, purchase requests and barcodes.
 * Several of the detail rows mirror a class of the same kind in DomainServices.Entities.Spinning,
 * with its related objects flattened into name, number or code fields. Every class here is made of
 * auto-properties only, with no behaviour.
 */
using DomainServices.Entities.Spinning;

// Row shapes filled only by the foreign parts of ItemRepository and ItemStockRepository.
namespace DomainServices.Dto.Spinning
{
    public class ItemStockDto
    {
        public Guid ItemID { get; set; }
        public string? ItemName { get; set; }
        public long? ItemNo { get; set; }
        public long? OperatingNO { get; set; }
        public decimal Count { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Value { get; set; }
        public long? AddingCardNumber { get; set; }
        /// <summary>
        /// Both enums are non-nullable, so an unset row reads as AddingType.PurchaseReturn, its
        /// first member, and as the zero value of ItemType.
        /// </summary>
        public AddingType AddingType { get; set; }
        public ItemType MainType { get; set; }
        public Guid? MainItemAddingID { get; set; }
        public string? UnitName { get; set; }
        /// <summary>
        /// UnitName2 and ToUnit sit beside UnitName, as ToCount and ToQuantity sit beside Count and
        /// Quantity; this class keeps no relation between them.
        /// </summary>
        public string? UnitName2 { get; set; }
        public decimal ToCount { get; set; }
        public decimal ToQuantity { get; set; }
        public DateTime? ExpireDate { get; set; }
        public string? ToUnit { get; set; }
        public string? ItemCategoryName { get; set; }
        public string? TypeReceived { get; set; }
        public decimal TotCount { get; set; }
    }
    /// <summary>
    /// Holds three totals for one stock bucket; SummaryItemStockDto holds one such set per bucket.
    /// </summary>
    public class SummaryItemStockDTO1
    {
        public decimal TotalPackages { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal TotalValue { get; set; }
    }
    /// <summary>
    /// No bucket is initialised, so each stays null until it is set, and callers must check it
    /// before reading its totals.
    /// </summary>
    public class SummaryItemStockDto
    {
        public SummaryItemStockDTO1 RawMaterials { get; set; }
        public SummaryItemStockDTO1 PackagingMaterials { get; set; }
        public SummaryItemStockDTO1 ReadyGoods { get; set; }
        public SummaryItemStockDTO1 Roll { get; set; }
        public SummaryItemStockDTO1 RollReturn { get; set; }
    }
    public class ItemCategoryDTO
    {
        public Guid ID { get; set; }
        public string? Name { get; set; }
        public string? ParentCategory { get; set; }
    }
    /// <summary>
    /// Quantity and Count are int here, while ItemStockDto uses decimal. Filling them from decimal
    /// values takes an explicit cast, which drops any fraction; for example, 2.75 becomes 2.
    /// </summary>
    public class ItemStockInfo
    {
        public Guid? ID { get; set; }
        public long ItemNo { get; set; }
        public string? Name { get; set; }
        public long? OperatingNO { get; set; }
        public int Quantity { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// ParentCategory is a whole ItemCategoryDTO, while that class's own ParentCategory is only
        /// a string.
        /// </summary>
        public ItemCategoryDTO ParentCategory { get; set; }
    }
    public class ReorderItemStock
    {
        public Guid id { get; set; }
        public decimal Minimum { get; set; }
        public decimal ReorderLevel { get; set; }
        public string? ItemName { get; set; }
        public long No { get; set; }
        public decimal Stock { get; set; }
        public string? Warehouse { get; set; }
    }
    /// <summary>
    /// Every decimal defaults to 0, so a row that is filled only in part shows zeros, not nulls,
    /// for the rest.
    /// </summary>
    public class ItemStockDuringPeriodDTO
    {
        public Guid ItemId { get; set; }
        public string? PNo { get; set; }
        public string? Description { get; set; }
        public string? Type { get; set; }
        public decimal OpeningBalance { get; set; }
        public decimal OnOrder { get; set; }
        public decimal InStore { get; set; }
        public decimal Closing { get; set; }
        public decimal OrderIn { get; set; }
        public decimal OrderOut { get; set; }
    }
    public class StockMutationSummaryDTO
    {
        public decimal Stock { get; set; }
        public decimal OrderIn { get; set; }
    }
    public class ItemQualityDto
    {
        public Guid ID { get; set; }
        public string? Name { get; set; }
        public string? ItemGroupName { get; set; }
        public string? ItemCategoryName { get; set; }
        public Guid ItemCategoryID { get; set; }
        public Guid ItemGroupID { get; set; }
    }
    /// <summary>
    /// Mirrors ItemQuantity, with the company's name flattened into CompanyName.
    /// </summary>
    public class ItemQuantityDTO
    {
        public Guid ID { get; set; }
        public Guid ItemID { get; set; }
        public Guid CompanyID { get; set; }
        public string? CompanyName { get; set; }
        public decimal Min { get; set; }
        public decimal Max { get; set; }
        public decimal ReplenishmentPoint { get; set; }
        public decimal ExcessQuantity { get; set; }
        public decimal EconomicOrderQuantity { get; set; }
    }
    public class ItemFieldDTO
    {
        public Guid ID { get; set; }
        public Guid ItemID { get; set; }
        public string? FieldTitle { get; set; }
    }
    /// <summary>
    /// EmployeeId and EmployeeID are two distinct properties because C# is case-sensitive.
    /// ItemExport has only EmployeeId, and its Employee and EmployeeCountry objects correspond to
    /// EmployeeName and CountryName here.
    /// </summary>
    public class ItemExportDTO
    {
        public Guid ID { get; set; }
        public Guid ItemID { get; set; }
        public string? CountryName { get; set; }
        public Guid EmployeeId { get; set; }
        public Guid EmployeeID { get; set; }
        public string? EmployeeName { get; set; }
        public Guid CountryId { get; set; }
    }
    /// <summary>
    /// FileData holds the whole file as a byte array, so each row carries its content in memory.
    /// </summary>
    public class ItemFileDTO
    {
        public Guid ID { get; set; }
        public Guid ItemID { get; set; }
        public string? FileName { get; set; }
        public byte[]? FileData { get; set; }
        public string? FileType { get; set; }
    }
    /// <summary>
    /// Mirrors ItemPurchaseRequest. PurchaseRequestCode, PurchaseRequestNo, ItemName, ItemNo,
    /// UnitName and ItemGroupName have counterparts in PurchaseRequestRef and
    /// PurchaseRequestItemRef.
    /// </summary>
    public class ItemPurchaseRequestDTO
    {
        public Guid ID { get; set; }
        public Guid PurchaseRequestID { get; set; }
        public Guid ItemId { get; set; }
        public string? ItemUnit { get; set; }
        public decimal Count { get; set; }
        public DateTime? UnitDate { get; set; }
        public decimal PriceS { get; set; }
        public string? Notes { get; set; }
        public string? PurchaseRequestCode { get; set; }
        public string? PurchaseRequestName { get; set; }
        public long PurchaseRequestNo { get; set; }
        public string? ItemName { get; set; }
        public long ItemNo { get; set; }
        public string? UnitName { get; set; }
        public string? ItemGroupName { get; set; }
        public decimal RemAmount { get; set; }
        public decimal RemQty { get; set; }
        public decimal QtyInv { get; set; }
        public decimal AmountInv { get; set; }
        public decimal QtyRes { get; set; }
        public decimal AmountRes { get; set; }
    }
    /// <summary>
    /// ItemUnitId may be null; ItemUnitName corresponds to the unit object of ItemBarCodes.
    /// </summary>
    public class ItemBarCodesDTO
    {
        public Guid ID { get; set; }
        public Guid ItemId { get; set; }
        public string? BarCode { get; set; }
        public Guid? ItemUnitId { get; set; }
        public string? ItemUnitName { get; set; }
    }
}
