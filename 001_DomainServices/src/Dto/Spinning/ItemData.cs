/*
 * Carries one item's pricing, tax, unit and expiry settings together with its barcodes, as a flat
 * record for item lookups. Primary and secondary units each have their own price, price type and
 * tax rate. ItemBarcodes holds one ItemBarcodesData per barcode, each with its own price, activity
 * flag and secondary-unit flag.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemData //تحسين بدعه القطع
    {
        /// <summary>
        /// ItemCategoryName, ItemName and ItemUnit are required, so every object initializer must
        /// set them; the type has no constructor that does.
        /// </summary>
        public required string ItemCategoryName { get; set; }
        public Guid ItemID { get; set; }
        public required string ItemName { get; set; }
        /// <summary>
        /// Price is the only nullable amount, so it can be null, while the other decimals read 0
        /// when unset.
        /// </summary>
        public decimal? Price { get; set; }
        public required string ItemUnit { get; set; }
        // Filled only by the foreign GetItemsDataWithBarcodes.
        public decimal SellPrice { get; set; }
        public int SalesPriceType { get; set; }
        public decimal TaxeRate { get; set; }
        public DomainServices.Entities.Spinning.ItemType ItemType { get; set; }
        public int UnitCategory { get; set; }
        /// <summary>
        /// SecondaryUnitId is nullable, but the secondary price, tax rate and unit rate beside it
        /// are plain decimals that read 0 when no secondary unit is set.
        /// </summary>
        public Guid? SecondaryUnitId { get; set; }
        public decimal SecondarSalesPricey { get; set; }
        public decimal SecondarTaxeRate { get; set; }
        public int SecondarSalesPriceType { get; set; }
        public int MaxExpirationDate { get; set; }
        public int MinExpirationDate { get; set; }
        public decimal SecondarUnitRate { get; set; }
        public bool IsItemWithoutExpiryDate { get; set; }
        public string? Note { get; set; }
        /// <summary>
        /// ItemBarcodes has no initializer, so it is null until filled and readers need a null
        /// check before iterating.
        /// </summary>
        public List<ItemBarcodesData>? ItemBarcodes { get; set; }
        public decimal CurrentMinSellPrice { get; set; }
        /// <summary>
        /// Nested type, so outside code names it ItemData.ItemBarcodesData.
        /// </summary>
        public class ItemBarcodesData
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
    }
}
