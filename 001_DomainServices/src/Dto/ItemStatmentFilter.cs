/*
 * Criteria for an item statement query: an optional date range, category, item and warehouse ids,
 * an optional operation number and a page.
 */
using System;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto;

public class ItemStatmentFilter
{
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public Guid CategoryID { get; set; }
    public Guid ItemID { get; set; }
    public Guid WarehouseID { get; set; }

    public long? OperationNo { get; set; }
    /// <summary>
    /// Page of 1000 statement rows, counted from 1.
    /// </summary>
    public int PageIndex { get; set; } = 1;
}
