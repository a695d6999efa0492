/*
 * Stock row for one spare part, with an optional production date, warehouse, entry and exit
 * counts, a nullable stock count, and name and note text.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class CheckStockResaultDTo
    {
        public Guid SparePartID { get; set; }
        public string SparePartName { get; set; }
        public DateTime? ProductionDate { get; set; }
        public Guid WarehouseID { get; set; }
        public decimal EntryCount { get; set; }
        public decimal ExitCount { get; set; }
        public decimal? StockCount { get; set; }
        public string Note { get; set; }
    }
}
