/*
 * Invoice header that links a from warehouse and a to warehouse, with currency, date, notes,
 * total, exchange rate, currency equivalent and its lines. Lines is nullable and not initialized,
 * so code must check it for null before iterating.
 */
using System;
using System.Collections.Generic;
using DomainServices.Interface.General;

namespace DomainServices.Entities.SparePartEntities;
public class TransparentInvoiceSparePart : BaseEntity, IInvoiceNo
{
    public long No { get; set; }

    public Guid WarehouseFromID { get; set; }
    public Guid WarehouseToID { get; set; }
    public Guid CurrencyID { get; set; }

    public DateTime Date { get; set; }

    public string? Notes { get; set; }
    public decimal Total { get; set; }

    public decimal ExchangeRate { get; set; }

    public decimal CurrencyEqual { get; set; }

    public Currency? Currency { get; set;}
    public General.Warehouse? WarehouseFrom { get; set; }
    public General.Warehouse? WarehouseTo { get; set; }
    public ICollection<TransparentInvoiceLineSparePart>? Lines { get; set; }
}
