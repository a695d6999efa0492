using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Carries the detail rows and their category totals side by side.
    /// </summary>
    public class ItemStockReportDTO
    {
        //DetailedStock
        public List<ItemStockListDTO> Data { get; set; }
        public List<ItemStockGropingDTO> Grouping { get; set; }
    }
}
