/*
 * Stock list row per item with category, quantities, an optional total amount and a count
 * percentage; CategoryName is required, so every object initializer must set it.
 */
using System;

namespace DomainServices.Dto;

public class RawMaterialsStockListDTO
{
    public Guid ItemID { get; set; }
    public string? ItemName { get; set; }
    public decimal? Price { get; set; }
    public long? No { get; set; }
    public required string CategoryName { get; set; }

    public Guid CategoryID { get; set; }

    public decimal Quantity { get; set; }
    public decimal Count { get; set; }

    public decimal? TotalAmount { get; set; }
    public decimal CountPercent { get; set; }
}
