/*
 * Flat daily statement row with no logic: document and operation text, ids, item number and name,
 * category name, movement date, nullable entry and exit counts, and balance, price and total.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using System;

namespace DomainServices.Dto;
public class SparePartStatmentDTO_Daily
{
    public string? InvoiceType { get; set; }
    public string? OperationType { get; set; }
    public Guid ID { get; set; }
    public Guid? WarehouseID { get; set; }
    public ScreenType Type { get; set; }

    public long No { get; set; }

    public Guid ItemID { get; set; }
    public string? ItemName { get; set; }

    public long ItemNo { get; set; }

    public string? CategoryItemName { get; set; }

    public DateTime MovementDate { get; set; }

    /// <summary>
    /// Nullable, so a missing entry or exit count stays distinct from zero.
    /// </summary>
    public decimal? EnterCount { get; set; }

    public decimal? ExitCount { get; set; }

    public decimal Balance { get; set; }

    public decimal Price { get; set; }

    public decimal Total { get; set; }

    public int SortID { get; set; }
}
