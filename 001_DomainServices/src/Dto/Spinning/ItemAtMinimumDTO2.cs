using System;

namespace DomainServices.Dto.Spinning;
/// <summary>
/// Category at or below minimum; Diff compares Count with MinimumOrder.
/// </summary>
public class ItemAtMinimumDTO2
{
    public Guid CategoryID { get; set; }

    public string? CategoryParentName { get; set; }
    public string? CategoryName { get; set; }
    
    public decimal Count { get; set; }

    public int MinimumOrder { get; set; }

    public decimal Diff { get; set; }
}
