/*
 * Holds a message string and a boolean result, with no behavior.
 */
namespace DomainServices.Dto.SparePart
{
    public class CheckStockForExitEntry
    {
       public string Message { get; set; }
       public bool Result { get; set; }
    }
}
