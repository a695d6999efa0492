/*
 * Holds the entry and exit counts of one item in one warehouse at a movement date, and either
 * count may be null.
 */
using System;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto;

public class ItemStatmentOldBalance
{
    public Guid ItemID { get; set; }
    public DateTime MovementDate { get; set; }
    public Guid WarehouseID { get; set; }
    public decimal? EnterCount { get; set; }
    public decimal? ExitCount { get; set; }
}
