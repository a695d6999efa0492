/*
 * Row that pairs an item and its category name with a lot, and carries nullable entered, exited
 * and remaining quantities; no value here is computed from the others.
 */
using System;

namespace DomainServices.Dto.Spinning;
public class AllocationRawItemsToLotsDTO
{
    public string? CategoryName { get; set; }
    public Guid ItemID { get; set; }
    public long? ItemNo { get; set; }
    public string? ItemName { get; set; }
    public decimal? EnterQuantity { get; set; }
    public Guid LotID { get; set; }
    public long? LotNo { get; set; }
    public decimal? ExitQuantity { get; set; }
    public decimal? RemainQuantity { get; set; }
}
