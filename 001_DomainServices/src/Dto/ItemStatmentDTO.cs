using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using System;

namespace DomainServices.Dto;
/// <summary>
/// One row of an item statement report, with entry or exit quantity and running balance.
/// </summary>
public class ItemStatmentDTO
{
    public ScreenType Type { get; set; }
    public Guid ID { get; set; }
    public Guid WarehouseID { get; set; }

    public long No { get; set; }
    public int InvoiceType { get; set; }

    public DateTime? MovementDate { get; set; }
    public Guid CategoryID { get; set; }
    public string? CategoryName { get; set; }

    public Guid ItemID { get; set; }
    public string? ItemName { get; set; }

    public long ItemNo { get; set; }

    public decimal? EnterQuantity { get; set; }

    public decimal? ExitQuantity { get; set; }

    public decimal? Count { get; set; }

    /// <summary>
    /// Running balance after this row, so rows must stay ordered by date then SortID.
    /// </summary>
    public decimal Balance { get; set; }

    public decimal Price { get; set; }

    public decimal Total { get; set; }

    public string? InvoiceTypeName { get; set; }

    public string? Notes { get; set; }

    public string? VendorName { get; set; }

    public long? LotNO { get; set; }

    public long DocNo { get; set; }

    /// <summary>
    /// Tie-breaker for rows that share a movement date.
    /// </summary>
    public int SortID { get; set; }
}
