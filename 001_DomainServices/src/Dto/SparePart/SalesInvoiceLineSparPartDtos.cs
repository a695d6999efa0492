/*
 * Holds one spare-part line joined with its invoice header: part name, unit, count, price, total
 * and notes, plus vendor, warehouse, currency, date, number and type. AmontTotal defaults to 0,
 * and TypeName is a separate string that is not derived from Type.
 */
using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Dto.SparePart
{
    public  class SalesInvoiceLineSparPartDtos
    {

        public string SparePartName { get; set; } = null!;

        public string Unit { get; set; } = null!;

        public decimal Count { get; set; }

        public decimal Price { get; set; }

        public decimal Total { get; set; }

        public string Notes { get; set; }
        public decimal AmontTotal { get; set; } = 0;

        public string? VendorName { get; set; }

        public string? WarehouseName { get; set; }
        public string? CurrencyName { get; set; }
        public DateTime? ProductionDate { get; set; }

        public DateTime Date { get; set; }
        public string Note { get; set; }
        public long No { get; set; }

        public string TypeName { get; set; }
        public SalesInvoiceSparePartType Type { get; set; }
    }
}
