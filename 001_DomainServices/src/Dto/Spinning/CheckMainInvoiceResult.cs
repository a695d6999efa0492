/*
 * Result holder with a pass flag, message text and an item name.
 */
namespace DomainServices.Dto.Spinning;
public class CheckMainInvoiceResult
{
    public string? ItemMame { get; set; }
    public string? Msg { get; set; }
    public bool Result { get; set; }
}
