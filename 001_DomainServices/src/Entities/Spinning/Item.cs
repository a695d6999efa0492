/*
 * Defines the spinning module's items, the category tree they belong to, the raw-material
 * categories that make up a finished item, and per-warehouse item stock. Item and ItemCategory mix
 * database columns with many [NotMapped] properties. Some of those are plain values that exist
 * only in memory. Others are aliases whose getters and setters forward to a mapped property, so
 * writing either name changes the same stored value. ItemCategory forms a tree through ParentID,
 * and Level is stored as a separate number rather than derived from the parents.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace DomainServices.Entities.Spinning
{
    public class Item : BaseEntity
    {
        /// <summary>
        /// The Category navigation below is matched to this key by name, and the ItemCategoryID
        /// alias reads and writes this same value.
        /// </summary>
        public Guid CategoryID { get; set; }
        public long No { get; set; }
        public required string Name { get; set; }
        /// <summary>
        /// FullName is computed on each read and left out of JSON; an item with No 15 and Name
        /// Cotton gives "15 - Cotton".
        /// </summary>
        [JsonIgnore]
        public string FullName => $"{No.ToString()} - {Name}";
        public string? Code { get; set; }
        public string? LotNo { get; set; }
        public string? VendorLotNo { get; set; }
        public string? countryOfOrigin { get; set; }
        public string? TechnicalSpecifications { get; set; }
        public string? ImageURL { get; set; }
        public string? PdfFileURL { get; set; }
        public string? Color { get; set; }
        /// <summary>
        /// Unit keeps a text copy of the unit name while UnitID points to the Unit row; nothing
        /// here keeps the two in step.
        /// </summary>
        public string? Unit { get; set; }
        public Guid? UnitID { get; set; }
        /// <summary>
        /// Ties UnitObject to UnitID as its foreign key, because the navigation's name does not
        /// match the key's name by convention.
        /// </summary>
        [ForeignKey("UnitID")]
        public Unit? UnitObject { get; set; }
        public decimal Weight { get; set; }
        public string? MaxingRatio { get; set; }
        public string? ThreadNumber { get; set; }
        public string? ManufacturingCompany { get; set; }
        public int MinimumOrder { get; set; } // الحد الأدنى للطلب


        public ItemType Type { get; set; }

        // Not columns of this product's Item: read only by the foreign parts of ItemRepository
        // and ItemStockRepository.
        [NotMapped] public decimal SellPrice { get; set; }
        [NotMapped] public int SalesPriceType { get; set; }
        [NotMapped] public decimal TaxeRate { get; set; }
        [NotMapped] public int UnitCategory { get; set; }
        [NotMapped] public Guid? SecondaryUnitId { get; set; }
        [NotMapped] public decimal SecondarSalesPricey { get; set; }
        [NotMapped] public decimal SecondarTaxeRate { get; set; }
        [NotMapped] public int SecondarSalesPriceType { get; set; }
        [NotMapped] public int MaxExpirationDate { get; set; }
        [NotMapped] public int MinExpirationDate { get; set; }
        [NotMapped] public decimal SecondarUnitRate { get; set; }
        [NotMapped] public bool IsItemWithoutExpiryDate { get; set; }
        [NotMapped] public string? Note { get; set; }
        [NotMapped] public ICollection<ItemBarcode>? ItemBarcodes { get; set; }
        [NotMapped] public decimal CurrentMinSellPrice { get; set; }
        [NotMapped] public ICollection<StoreInventory>? StoreInventories { get; set; }
        [NotMapped] public bool IsActive { get; set; }
        /// <summary>
        /// ItemCategory is not a separate link: it reads and writes Category, so both names always
        /// hold the same object.
        /// </summary>
        [NotMapped] public ItemCategory ItemCategory { get => Category; set => Category = value; }
        [NotMapped] public Guid ItemCategoryID { get => CategoryID; set => CategoryID = value; }
        [NotMapped] public decimal UnitFactor { get; set; }
        /// <summary>
        /// UnitId differs from UnitID only by the case of one letter and forwards to it.
        /// </summary>
        [NotMapped] public Guid? UnitId { get => UnitID; set => UnitID = value; }
        [NotMapped] public Guid AccountID { get; set; }
        [NotMapped] public bool IsLocked { get; set; }
        [NotMapped] public bool IsMuslinCloth { get; set; }
        [NotMapped] public bool IsStopDealing { get; set; }
        [NotMapped] public string? NameEn { get; set; }
        [NotMapped] public string? Hint { get; set; }
        [NotMapped] public string? Comment { get; set; }
        [NotMapped] public string? Description { get; set; }
        [NotMapped] public ICollection<ItemUserTransaction>? UserTransactions { get; set; }
        /// <summary>
        /// Id forwards to the inherited ID key, so setting Id changes the record's primary key.
        /// </summary>
        [NotMapped] public Guid Id { get => ID; set => ID = value; }
        [NotMapped] public string? PartNo { get; set; }
        /// <summary>
        /// ItemType forwards to Type in the same way.
        /// </summary>
        [NotMapped] public ItemType ItemType { get => Type; set => Type = value; }

        public ItemCategory Category { get; set; }
        /// <summary>
        /// Raw-material categories with their Percent for this item; the collection may be null
        /// when it has not been loaded.
        /// </summary>
        public ICollection<ItemManufacturingDetails>? ItemManufacturingDetails { get; set; }

        /// <summary>
        /// Not a column of this product's Item: read only by the foreign parts of LotRepository.
        /// </summary>
        [NotMapped] public ItemMainCategoryName CategoryName { get; set; }
    }
    /// <summary>
    /// Node of the category tree. A null ParentID marks a root, and Level is stored as given rather
    /// than counted from the parents.
    /// </summary>
    public class ItemCategory : BaseEntity
    {

        public long No { get; set; }

        /// <summary>
        /// قيمة تعبيرية على مستوى التفرع في شجرة التصنيف
        /// </summary>
        public int Level { get; set; }
        public required string Name { get; set; }
        /// <summary>
        /// Required, so every category created in code must name its ItemType.
        /// </summary>
        public required ItemType Type { get; set; }




        public Guid? ParentID { get; set; }
        public ItemCategory Parent { get; set; }

        public int MinimumOrder { get; set; } // الحد الأدنى للطلب

        // Not columns of this product's ItemCategory: read only by the foreign parts of
        // ItemStockRepository.
        [NotMapped] public string? CategoryName { get; set; }
        /// <summary>
        /// Unlike Item's aliases, these are independent in-memory values: CategoryName does not
        /// read Name, and ParentCategory does not read ParentID.
        /// </summary>
        [NotMapped] public ItemType? CategoryType { get; set; }
        [NotMapped] public ICollection<ItemCategoryTypeRef>? MainCategoryTypes { get; set; }
        [NotMapped] public Guid? ParentCategory { get; set; }
    }
    /// <summary>
    /// Links a finished Item to a raw-material category with a Percent; no rule in this class makes
    /// an item's Percent values add up to any total.
    /// </summary>
    public class ItemManufacturingDetails : BaseEntity
    {
        /// <summary>
        /// المرجع في شجر الأصناف الخام
        /// </summary>
        public Guid ItemCategoryID { get; set; }
        public ItemCategory ItemCategory { get; set; }


        /// <summary>
        /// ربط الصنف التام مع الخامات
        /// </summary>
        public Guid ItemID { get; set; }

        public Item Item { get; set; }
        public decimal Percent { get; set; }
    }

    /// <summary>
    /// Stock of one item in one warehouse, keeping Quantity and Count as two separate decimals
    /// along with an average cost.
    /// </summary>
    public class ItemStock : BaseEntity
    {
        public Guid ItemID { get; set; }
        public Guid WarehouseID { get; set; }
        public decimal Quantity { get; set; }
        public decimal Count { get; set; }
        public decimal AVGCost { get; set; }
        public Item Item { get; set; }
        public Warehouse Warehouse { get; set; }
        /// <summary>
        /// Has the same nullable long type as OperatingNO on MainInvoiceLine and
        /// Transparent_invoiceLine.
        /// </summary>
        public long? OperatingNO { get; set; }

        // Not columns of this product's ItemStock: read only by the foreign parts of
        // ItemStockRepository.
        [NotMapped] public decimal Price { get; set; }
        [NotMapped] public ItemType MainType { get; set; }
        [NotMapped] public decimal StartQuantity { get; set; }
        [NotMapped] public decimal StartCount { get; set; }
        [NotMapped] public long? AddingCardNumber { get; set; }
        [NotMapped] public AddingType AddingType { get; set; }
        [NotMapped] public DateTime? ExpireDate { get; set; }
        [NotMapped] public ItemCard? ItemCard { get; set; }
        [NotMapped] public Guid? MainItemAddingID { get; set; }
    }
}
