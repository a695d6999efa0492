using System;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Lightweight item row; the three string members are required and Price may be null.
    /// </summary>
    public class ItemData //تحسين بدعه القطع
    {
        public required string ItemCategoryName { get; set; }
        public Guid ItemID { get; set; }
        public required string ItemName { get; set; }
        public decimal? Price { get; set; }
        public required string ItemUnit { get; set; }
    }
}
