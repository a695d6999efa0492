/*
 * Links a quantity to a SparePartStockFifo batch and to an exit note line id, and both links are
 * nullable.
 */
using System;

namespace DomainServices.Entities.SparePartEntities;

public class SparePartStockFifoDetails : BaseEntity
{
    public Guid? SparePartStockFifoID { get; set; }
    public SparePartStockFifo? SparePartStockFifo { get; set; }

    public Guid? ExitNoteLineID { get; set;}
    public decimal Qty { get; set; }
}
