/*
 * Balance row for an item, category and warehouse, optionally tied to a lot number. It has
 * nullable entry, exit and balance counts and an IsInput flag that starts false. The later
 * quantity, percent, ratio, amount and price fields are plain stored decimals, and none of them is
 * computed here.
 */
using System;

namespace DomainServices.Dto.Spinning;
public class ItemBalanceByLot
{
    public Guid WarehouseID { get; set; }
    public Guid ItemID { get; set; }
    public Guid ItemCategoryID { get; set; }



    public long? LotNO { get; set; }

    public decimal? EnterCount { get; set; }

    public decimal? ExitCount { get; set; }

    public decimal? Balance { get; set; }

    public bool IsInput{ get; set; } = false;
    // Read only by the foreign parts of LotRepository.
    public long ItemNo { get; set; }
    public string? ItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal CurrentQuantity { get; set; }
    public decimal PershiedQuantity { get; set; }
    public decimal TotalBalance { get; set; }
    public decimal QuantityProcessing_toTons { get; set; }
    public decimal PershiedPercent { get; set; }
    public decimal MixingRatio { get; set; }
    public decimal TotalAmount { get; set; }
    public decimal RequiredQuantity { get; set; }
    public decimal Price { get; set; }
}
