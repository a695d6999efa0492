/*
 * Bundles an item stock report: detail and grouped rows under two pairs of names, per-section
 * ItemStockDto lists and summary data.
 */
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockReportDTO
    {
        //DetailedStock
        public List<ItemStockListDTO> Data { get; set; }
        /// <summary>
        /// Data and Grouping stay null until set; List and GroupedByCategoryList hold rows of the
        /// same types under other names, and nothing here keeps the two pairs in sync.
        /// </summary>
        public List<ItemStockGropingDTO> Grouping { get; set; }
        // Filled only by the foreign stock reports (GetItemStockByWarehouseType,
        // GetListItemStocksReport, GetStandardItemStockReport).
        public string? CurrancyName { get; set; }
        public string? CurrancyNameIn { get; set; }
        public string? WarehouseName { get; set; }
        public bool IsRawOrPAckagingWarehouse { get; set; }
        public string? ItemCategoryName { get; set; }
        /// <summary>
        /// The four section lists start empty, so callers can iterate them without a null check.
        /// </summary>
        public List<ItemStockDto> RawMaterials { get; set; } = new();
        public List<ItemStockDto> PackagingMaterials { get; set; } = new();
        public List<ItemStockDto> ReadyGoods { get; set; } = new();
        public List<ItemStockDto> customMaterials { get; set; } = new();
        public SummaryItemStockDto? SummaryItemStockDto { get; set; }
        public List<ItemStockListDTO>? List { get; set; }
        public List<ItemStockGropingDTO>? GroupedByCategoryList { get; set; }
        /// <summary>
        /// Count is a nullable string here, not a number.
        /// </summary>
        public string? Count { get; set; }
    }
}
