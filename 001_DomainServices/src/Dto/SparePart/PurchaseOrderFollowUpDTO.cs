/*
 * Purchase order follow-up row. It joins an order line (number, date, part, unit, current count,
 * ordered count, price, notes, vendor) with entry note fields, a technician, two execution
 * percentages, status text and a user name.
 */
namespace DomainServices.Dto.SparePart;

public class PurchaseOrderFollowUpDTO
{
    public Guid ID { get; set; }
    public long? No { get; set; }
    public DateTime? Date { get; set; }
    public Guid? SparePartID { get; set; }
    public long? SparePartNo { get; set; }
    public string? SparePartName { get; set; }
    public string? Unit { get; set; }
    public decimal? CurentConut { get; set; }
    public decimal OdrderCount { get; set; }
    public decimal OdrderPrice { get; set; }
    public string? OdrderNotes { get; set; }
    public string? OrderVendorName { get; set; }


    /// <summary>
    /// Every entry field is nullable, so a row can hold an order line that has no matching entry
    /// values.
    /// </summary>
    public long? EnrtyNo { get; set; }
    public DateTime? EnrtyDate { get; set; }
    public decimal? EnrtyCount { get; set; }
    public decimal? EnrtyPrice { get; set; }
    public decimal? EnrtyAmount { get; set; }
    public string? EnrtyVendorName { get; set; }

    public string? Technician { get; set; }
    public decimal? ExecutePercent { get; set; }
    public decimal? TotalExecutePercent { get; set; }

    public string? Status { get; set; }
    public string? UserName { get; set; }
}
