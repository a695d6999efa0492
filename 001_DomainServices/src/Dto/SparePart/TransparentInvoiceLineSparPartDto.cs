namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// One line of a spare-part transfer invoice as loaded for editing: the same fields as a
    /// sales invoice line.
    /// </summary>
    public class TransparentInvoiceLineSparPartDto : SalesInvoiceLineSparPartDto
    {
    }
}
