/*
 * Outcome holder with a boolean flag and an optional message.
 */
namespace DomainServices.Dto.Spinning;
public class CompareItemAndWarehouseType_result
{
    public bool Check { get; set; }
    public string? msg { get; set; }
}
