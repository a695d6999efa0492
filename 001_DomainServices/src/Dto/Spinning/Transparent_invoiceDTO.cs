/*
 * Transparent invoice data in three shapes. The editable header holds from and to warehouse IDs
 * and names, currency, number, date, notes, total, exchange figures and a nullable line
 * collection. A line holds item, category, unit, operating number, quantity, count, price, total
 * and note. The flattened report row repeats header names beside one line's fields.
 */
using System.ComponentModel.DataAnnotations;

namespace DomainServices.Dto.Spinning;

public class Transparent_invoiceDTO
{
    public Guid ID { get; set; }

    public Guid WarehouseFromID { get; set; }
    public Guid WarehouseToID { get; set; }
    public Guid CurrencyID { get; set; }

    public string? WarehouseToName { get; set; }
    public string? WarehouseFromName { get; set; }
    public string? CurrencyName { get; set; }

    public long No { get; set; }
    public DateTime Date { get; set; }

    public string? Notes { get; set; }

    public decimal Total { get; set; }
    public decimal ExchangeRate { get; set; }
    public decimal CurrencyEqual { get; set; }

    public ICollection<Transparent_invoiceLineDto>? Lines { get; set; }

}

public class Transparent_invoiceLineDto
{
    public Guid ItemID { get; set; }

    /// <summary>
    /// Pairs [Required] with the required modifier. The modifier forces object initializers to set
    /// the value. The attribute is checked by data-annotation validation, where null or empty text
    /// fails by default.
    /// </summary>
    [Required]
    public required string ItemName { get; set; }
    public string? ItemCategoryName { get; set; }

    [Required]
    public required string ItemUnit { get; set; }

    public long? OperatingNO { get; set; }

    public decimal Quantity { get; set; }
    public decimal Count { get; set; }
    public decimal Price { get; set; }
    public decimal Total { get; set; }

    public string? Note { get; set; }


}

public class TransparentInvoiceReportDTO
{
    public string? WarehouseToName { get; set; }
    public string? WarehouseFromName { get; set; }
    public string? CurrencyName { get; set; }

    public long No { get; set; }
    public DateTime Date { get; set; }

    public string? Note { get; set; }

    public decimal Total { get; set; }

    public string? ItemName { get; set; }
    public string? ItemCategoryName { get; set; }

    /// <summary>
    /// Only ItemUnit is required in this report row; ItemName and ItemCategoryName stay nullable
    /// here.
    /// </summary>
    [Required]
    public required string ItemUnit { get; set; }

    public long? OperatingNO { get; set; }

    public decimal Quantity { get; set; }
    public decimal Count { get; set; }
    public decimal Price { get; set; }
    public string? Notes { get; set; }
}
