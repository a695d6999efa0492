/*
 * Posting list row for purchase orders. It has nullable count, price and total, a
 * PurchaseOrderStatus enum value, a vendor name, an optional technician ID and an Exexcuted
 * amount. The filter has an optional date range, an int status and a vendor.
 */
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto.SparePart;

public class PurchaseOrderPostListDTO
{
    public Guid ID { get; set; }
    public long No { get; set; }
    public DateOnly Date { get; set; }
    public Guid SparePartID { get; set; }
    public long SparePartNo { get; set; }
    public string? SparePartName { get; set; }
    public decimal? CurentConut { get; set; }
    public DateOnly? LastPurchaseDate { get; set; }
    public decimal? Count { get; set; }
    public decimal? Price { get; set; }
    public decimal? TotalAmount { get; set; }
    public string? Unit { get; set; }
    public Guid? VendorID { get; set; }
    public string? Technician { get; set; }
    public string? Notes { get; set; }
    public PurchaseOrderStatus Status { get; set; }

    public string? VendorName { get; set; }

    public Guid? TechnicianID { get; set; }

    public decimal Exexcuted { get; set; }
}
public class PurchaseOrderPostListFilter
{
    /// <summary>
    /// Both dates are nullable, unlike in EditPurchaseOrderFilter, so either end of the range can
    /// be left unset.
    /// </summary>
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public int Status { get; set; }
    public Guid VendorID { get; set; }
}
