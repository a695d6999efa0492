using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Detail rows and category totals for the period stock report.
    /// </summary>
    public class ItemStockDuringPeriodReportDTO
    {
        //DetailedStock
        public List<ItemStockDuringPeriodListDTO> Data { get; set; }
        public List<ItemStockDuringPeriodGroupingDTO> Grouping { get; set; }
    }
}
