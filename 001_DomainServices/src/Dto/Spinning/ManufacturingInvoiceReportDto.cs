/*
 * Two shapes for manufacturing invoices. The line holds an item, thread number, category, notes,
 * quantity and count. The flattened report row repeats the invoice number, date, closed flag, lot
 * number and note beside those same line fields.
 */
namespace DomainServices.Dto.Spinning;

public class ManufacturingInvoiceLineDto
{
    public Guid ItemID { get; set; }
    public string? ItemName { get; set; }
    public string? ThreadNumber { get; set; }
    public string? ItemCategoryName { get; set; }
    public string? Notes { get; set; }

    public decimal Quantity { get; set; }
    public decimal Count { get; set; }
}

public class ManufacturingInvoiceReportDto
{
    public long NO { get; set; }

    public DateOnly Date { get; set; }

    public bool IsClosed{ get; set; }

    public long LotNo { get; set; }

    public string? Note { get; set; }

    public string? ItemName { get; set; }

    public string? ThreadNumber { get; set; }

    public string? ItemCategoryName { get; set; }

    public string? Notes { get; set; }

    public decimal Quantity { get; set; }
    public decimal Count { get; set; }
}
