using System;

namespace DomainServices.Dto.Spinning;
/// <summary>
/// Item balance per warehouse and lot, from entries less exits.
/// </summary>
public class ItemBalanceByLot
{
    public Guid WarehouseID { get; set; }
    public Guid ItemID { get; set; }
    public Guid ItemCategoryID { get; set; }



    public long? LotNO { get; set; }

    public decimal? EnterCount { get; set; }

    public decimal? ExitCount { get; set; }

    public decimal? Balance { get; set; }

    /// <summary>
    /// Defaults to false.
    /// </summary>
    public bool IsInput{ get; set; } = false;
}
