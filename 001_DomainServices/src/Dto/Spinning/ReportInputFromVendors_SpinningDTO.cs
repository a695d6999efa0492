/*
 * Report row for inputs from vendors. It holds optional main invoice and item IDs, vendor, date,
 * numbers, item name, count, price, total, warehouse, line ID, invoice type name, a ScreenType
 * value, a document number, and a SortID that defaults to 0.
 */
using DomainServices.Entities.General;

namespace DomainServices.Dto.Spinning
{

    public class ReportInputFromVendors_SpinningDTO
    {
        public Guid? MainInvoiceID { get; set; }
        public Guid? ItemID { get; set; }
        public string VendorName { get; set; }
        public DateTime? Date { get; set; }
        public long? No { get; set; }
        public long? ItemNo { get; set; }
        public string ItemName { get; set; }
        public decimal? Count { get; set; }
        public decimal? Price { get; set; }
        public decimal? Total { get; set; }
        public string WarehouseName { get; set; }
        public Guid LineID { get; set; }
        public string MainInvoiceTypeName { get; set; }
        public ScreenType Type { get; set; }
        public long? DocNo { get; set; }
        public int SortID { get; set; } = 0;

    }
}
