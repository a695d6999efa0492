/*
 * Spare-part invoice line that adds a discounted price and its header navigation.
 */
namespace DomainServices.Entities.SparePartEntities;
public class TransparentInvoiceLineSparePart : SP_InvoiceLineBase
{
    public decimal PriceAfterDiscount { get; set; }

    public TransparentInvoiceSparePart? Header { get; set; }
}
