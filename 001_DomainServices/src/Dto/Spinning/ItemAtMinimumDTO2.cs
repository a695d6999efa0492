/*
 * Row that holds a category's stock Count beside its MinimumOrder and a Diff, plus item-level
 * limits and a warehouse name. Diff is stored, not derived, so whoever fills the row must compute
 * it; MinimumOrder is an int while Count is a decimal.
 */
using System;

namespace DomainServices.Dto.Spinning;
public class ItemAtMinimumDTO2
{
    public Guid CategoryID { get; set; }

    public string? CategoryParentName { get; set; }
    public string? CategoryName { get; set; }
    
    public decimal Count { get; set; }

    public int MinimumOrder { get; set; }

    public decimal Diff { get; set; }
    // Filled only by the foreign ItemAtMinimumByReorder.
    public Guid ItemID { get; set; }
    public string? ItemName { get; set; }
    public decimal Remaining { get; set; }
    public string? Warehouse { get; set; }
    public long No { get; set; }
    public decimal MinLimit { get; set; }
    public decimal ReorderLevel { get; set; }
}
