/*
 * Print shape for a perished settlement. The header carries the number, lot number, note, date and
 * both warehouse names. Its raw and perished lists hold line rows with category, item, quantity,
 * count, nullable price and total, notes and unit.
 */
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    public class PershiedSettlement_PrintingReportDTO
    {
        public long No { get; set; }
        public long LotNo { get; set; }
        public string? Note { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Both lists are non-nullable but have no initializer, so they stay null until assigned.
        /// </summary>
        public List<PershiedSettlementLine_PrintingReportDTO> RawMaterials { get; set; }
        public List<PershiedSettlementLine_PrintingReportDTO> PershiedMaterials { get; set; }
        public string RawWarehouseName { get; set; }
        public string PershiedWarehouseName { get; set; }

    }

    public class PershiedSettlementLine_PrintingReportDTO
    {        
        public string? ItemCategoryName { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Count { get; set; }
        public decimal? Price { get; set; }
        public decimal? Total { get; set; }
        public string? Notes { get; set; } = null;
        public string? ItemUnit { get; set; }
    }


}
