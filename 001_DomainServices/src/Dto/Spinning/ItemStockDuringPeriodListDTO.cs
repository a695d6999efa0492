/*
 * Defines two row types for an item stock report over a period: one per item and one aggregated
 * per type and category.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    //Dtos
    public class ItemStockDuringPeriodListDTO
    {
        /// <summary>
        /// ItemName and CategoryName are required, so each initializer must set them; the quantity
        /// and amount fields are stored as given, and nothing here derives TotalQuantity or
        /// TotalAmount from the others.
        /// </summary>
        public Guid ItemID { get; set; }
        public long No { get; set; }
        public required string ItemName { get; set; }
        public Guid? ItemCategoryID { get; set; }
        public required string CategoryName { get; set; }
        public decimal OpeningQuantity { get; set; }
        public decimal PeriodIn { get; set; }
        public decimal PeriodOut { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal TotalCount { get; set; }
        public decimal Price { get; set; }
        public decimal TotalAmount { get; set; }

    }

    /// <summary>
    /// Grouped row: its labels and category ID are nullable, so a row can have no category, and its
    /// totals are set by whoever builds it.
    /// </summary>
    public class ItemStockDuringPeriodGroupingDTO
    {
        public string? TypeName { get; set; }
        public Guid? ItemCategoryID { get; set; }
        public string? CategoryName { get; set; }
        public decimal OpeningQuantity { get; set; }
        public decimal PeriodIn { get; set; }
        public decimal PeriodOut { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal TotalCount { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
