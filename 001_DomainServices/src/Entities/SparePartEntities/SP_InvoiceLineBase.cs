/*
 * Common base for spare-part invoice lines: header, part, count, price, cost, notes and production
 * date. Total and CostTotal are stored, not computed from Count.
 */
using System;

namespace DomainServices.Entities.SparePartEntities;

public class SP_InvoiceLineBase : BaseEntity
{
    public Guid HeaderID { get; set; }
    public Guid SparePartID { get; set; }
    public decimal Count { get; set; }
    public decimal Price { get; set; }
    public decimal Total { get; set; }
    public decimal CostPrice { get; set; }
    public decimal CostTotal { get; set; }

    public string? Notes { get; set; }

    public DateTime? ProductionDate { get; set; }

    public SparePart? SparePart { get; set; }
}
