/*
 * Shapes a purchase order report row: the order's number, date and note, followed by one line's
 * spare part, unit, quantity, price, total, vendor, technician and status.
 */
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// One flattened row per purchase order line with the header repeated.
    /// </summary>
    public class PurchaseOrderReportDTO
    {
        // رأس الأمر
        public long No { get; set; }
        public DateTime Date { get; set; }
        public string? Note { get; set; }

        // تفاصيل الأمر
        public long SparePartNo { get; set; }
        public string? SparePartName { get; set; }
        public string? Unit { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal TotalAmount { get; set; }
        public DateTime? LastPurchaseDate { get; set; }
        public string? VendorName { get; set; }
        public string? TechnicianName { get; set; }
        public string? Notes { get; set; }
        /// <summary>
        /// StatusName is a separate string and is not derived from Status inside this class.
        /// </summary>
        public PurchaseOrderStatus Status { get; set; }
        public string? StatusName { get; set; }
    }
}
