/*
 * Item row for perished settlement: category and item names, quantity and count, nullable price
 * and total, notes that default to null, and unit.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class PershiedRawMaterialsDTO
    {
        public Guid ItemID { get; set; }
        public string CategoryName { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Count { get; set; }
        public decimal? Price { get; set; }
        public decimal? TotalAmount { get; set; }
        public string? Notes { get; set; } = null;
        public string? ItemUnit { get; set; }
    }

}
