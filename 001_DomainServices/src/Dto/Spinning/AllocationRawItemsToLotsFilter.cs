/*
 * Filter with a non-nullable date range and a single item id.
 */
using System;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto.Spinning;

public class AllocationRawItemsToLotsFilter
{
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public Guid ItemID { get; set; }
}
