/*
 * Holds the filter for the item stock integrity report: warehouse, category, search text, match
 * status, lot grouping and a start date.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockIntegrityFilter
    {
        public Guid? WarehouseID { get; set; }
        public Guid? CategoryID { get; set; }
        public string? Search { get; set; } 
        /// <summary>
        /// An unset filter carries 0, the first of the three listed values.
        /// </summary>
        public int MatchStatus { get; set; }  // 0: الكل, 1: المتطابقة, 2: غير المتطابقة

        public bool GroupByLot { get; set; } = false;
        public Guid? LotID { get; set; }
        /// <summary>
        /// FromDate is nullable, so null means no lower date bound is passed.
        /// </summary>
        public DateTime? FromDate { get; set; }
        // Read only by the foreign GetItemStockIntegrityReportFromViews.
        public Guid? RawMaterialsWarehouseID { get; set; }
        public Guid? PackingWarehouseID { get; set; }
    }
}
