/*
 * Defines the row types of the plain item stock report: one per item and one per type and category
 * group.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    //Dtos
    public class ItemStockListDTO
    {
        /// <summary>
        /// ItemName and CategoryName are required, so each initializer must set them.
        /// </summary>
        public Guid ItemID { get; set; }
        public long No { get; set; }
        public required string ItemName { get; set; }
        public Guid? ItemCategoryID { get; set; }
        public required string CategoryName { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal TotalCount { get; set; }
        public decimal Price { get; set; }
        public decimal TotalAmount { get; set; }
        // Names GetReport uses for No, TotalQuantity and TotalCount.
        public long ItemNo { get => No; set => No = value; }
        public decimal StockQuantity { get => TotalQuantity; set => TotalQuantity = value; }
        public decimal StockCount { get => TotalCount; set => TotalCount = value; }

    }

    /// <summary>
    /// Grouped row with nullable labels; its totals are set by the producer and are not summed
    /// here.
    /// </summary>
    public class ItemStockGropingDTO
    {
        public string? TypeName { get; set; }
        public Guid? ItemCategoryID { get; set; }
        public string? CategoryName { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal TotalCount { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
