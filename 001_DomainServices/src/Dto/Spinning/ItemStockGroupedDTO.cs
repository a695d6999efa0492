/*
 * Carries a stock count grouped by parent category, subcategory and thread number, with optional
 * item details under Items.
 */
namespace DomainServices.Dto.Spinning
{
    public class ItemStockGroupedDTO
    {
        public string ParentCategory { get; set; }
        public string SubCategory { get; set; }
        public string ThreadNumber { get; set; }
        public decimal Count { get; set; }
        // Filled only by the foreign GetItemStockGroupedByWarehouse and GetItemStocksGrouped.
        public Guid ID { get; set; }
        public string? Name { get; set; }
        public long? OperatingNO { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// Items is nullable and has no initializer, so it is null unless filled.
        /// </summary>
        public List<ItemStockInfo>? Items { get; set; }
    }
}
