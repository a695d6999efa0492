/*
 * Bundles the result of an item stock report over a period: detail rows, grouped rows, per-section
 * item lists and summary totals. The five ItemStockDto lists start empty, while Data, Grouping,
 * ItemStock and SummaryItemStockDto start null.
 */
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockDuringPeriodReportDTO
    {
        //DetailedStock
        public List<ItemStockDuringPeriodListDTO> Data { get; set; }
        /// <summary>
        /// Neither Data nor Grouping has an initializer, so both are null until the report fills
        /// them.
        /// </summary>
        public List<ItemStockDuringPeriodGroupingDTO> Grouping { get; set; }
        // Filled only by the foreign period reports (GetItemStockDuringPeriodByAddingCard,
        // GetStandardItemStockDuringPeriodReport).
        public string? CurrancyName { get; set; }
        public string? CurrancyNameIn { get; set; }
        public string? WarehouseName { get; set; }
        public bool IsRawOrPAckagingWarehouse { get; set; }
        public string? ItemCategoryName { get; set; }
        /// <summary>
        /// Initialized to empty lists so callers can add to them or iterate without null checks;
        /// assigning null removes that guarantee.
        /// </summary>
        public List<ItemStockDto> RawMaterials { get; set; } = new();
        public List<ItemStockDto> PackagingMaterials { get; set; } = new();
        public List<ItemStockDto> ReadyGoods { get; set; } = new();
        public List<ItemStockDto> Roll { get; set; } = new();
        public List<ItemStockDto> RollReturn { get; set; } = new();
        public SummaryItemStockDto? SummaryItemStockDto { get; set; }
        public List<ItemStockDuringPeriodDTO>? ItemStock { get; set; }
        public string? Recordcount { get; set; }
        public decimal OpenProduct { get; set; }
        public decimal OpenOrder { get; set; }
        /// <summary>
        /// InStore through OrderOut are nullable, so an unfilled total reads null, unlike
        /// OpenProduct and OpenOrder, which read 0.
        /// </summary>
        public decimal? InStore { get; set; }
        public decimal? Product { get; set; }
        public decimal? Closing { get; set; }
        public decimal? OrderIn { get; set; }
        public decimal? OrderOut { get; set; }
    }
}
