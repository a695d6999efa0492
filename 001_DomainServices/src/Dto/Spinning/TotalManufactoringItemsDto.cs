/*
 * Manufacturing item row with lot, category, item and invoice IDs and numbers, required item and
 * category names, notes, thread number, count and a DateOnly movement date. Filter holds a
 * DateOnly range and an optional lot ID.
 */
namespace DomainServices.Dto.Spinning;

public class TotalManufactoringItemsDto
{
    public Guid LotID { get; set; }
    public Guid CategoryID { get; set; }
    public Guid ItemID { get; set; }
    public Guid InvoiceID { get; set; }

    public long LotNo { get; set; }
    public long InvoiceNo { get; set; }

    public required string ItemName { get; set; }
    public required string CategoryName { get; set; }

    public string? Notes { get; set; }
    public string? ThreadNumber { get; set; }

    public decimal Count { get; set; }

    public DateOnly MovementDate { get; set; }
}

public class Filter
{
    public DateOnly ToDate { get; set; }
    public DateOnly FromDate { get; set; }
    public Guid? LotID { get; set; }
}
