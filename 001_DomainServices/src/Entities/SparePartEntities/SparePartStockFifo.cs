/*
 * One stock batch of a spare part in a warehouse, with production and invoice dates, count, price
 * and total; Total is stored, not derived.
 */
using System;

namespace DomainServices.Entities.SparePartEntities;

public class SparePartStockFifo : BaseEntity
{
    public Guid SparePartID { get; set; }
    public Guid WarehouseID { get; set; }
    public DateTime? ProductionDate { get; set; }
    public DateTime InvoiceDate { get; set; }
    public decimal Count { get; set; }
    public decimal Price { get; set; }
    public decimal Total { get; set; }

    public SparePart? SparePart { get; set; }
    public General.Warehouse? Warehouse { get; set; }
}
