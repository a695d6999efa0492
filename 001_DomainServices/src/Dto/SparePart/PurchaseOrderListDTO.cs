/*
 * Purchase order list row, keyed by line and header IDs. It has DateOnly dates, part details,
 * current count, count, price, total, an optional vendor, technician, notes, an int status and a
 * user name. The edit filter adds a date range, status, vendor, a PurchaseOrderExecution value, a
 * spare part and an order number.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class PurchaseOrderListDTO
    {
        public Guid LineID { get; set; }
        public Guid HeaderID { get; set; }
        public long No { get; set; }
        public DateOnly Date { get; set; }
        public Guid SparePartID { get; set; }
        public long SparePartNo { get; set; }
        public string?  SparePartName { get; set; }
        public decimal? CurentConut { get; set; }
        public DateOnly? LastPurchaseDate { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal TotalAmount { get; set; }
        public string? Unit { get; set; }
        public Guid? VendorID { get; set; }
        public string?  Technician { get; set; }
        public string? Notes { get; set; }
        public int Status { get; set; }
        public string?  UserName { get; set; }
    }

    public class EditPurchaseOrderFilter
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// A plain int here and in the list row, whereas PurchaseOrderPostListDTO uses the
        /// PurchaseOrderStatus enum.
        /// </summary>
        public int Status { get; set; }
        public Guid VendorID { get; set; }
        public PurchaseOrderExecution Execution { get; set; }
        public Guid SparePartID { get; set; }
        public long OrderNo { get; set; }
    }
}
