using System;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto.Spinning;
/// <summary>
/// Warehouse and category for the minimum stock report.
/// </summary>
public class ItemAtMinimumFilter
{
    public Guid WarehouseID { get; set; }
    public Guid CategoryID { get; set; }
    // Read only by the foreign ItemAtMinimumByReorder.
    public int WarehouseTypeID { get; set; }
}
