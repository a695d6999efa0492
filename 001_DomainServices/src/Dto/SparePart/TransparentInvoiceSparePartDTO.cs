/*
 * Holds a Transparent invoice that names a source and a destination warehouse, with currency,
 * exchange rate, CurrencyEqual, number, date, notes, total and lines. ExchangeRate has no default
 * here, so it starts at 0, and Lines stays null until it is assigned.
 */
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.SparePart
{
    public   class TransparentInvoiceSparePartDTO
    {

        public Guid ID { get; set; }
        public Guid WarehouseFromID { get; set; }
        public Guid WarehouseToID { get; set; }
        public Guid CurrencyID { get; set; }
        public string WarehouseToName { get; set; }
        public string WarehouseFromName { get; set; }
        public string CurrencyName { get; set; }
        public long No { get; set; }
        public DateTime Date { get; set; }

        public string Notes { get; set; }
        public decimal Total { get; set; }
        public decimal ExchangeRate { get; set; } 
        public decimal CurrencyEqual { get; set; } 
        public ICollection<TransparentInvoiceLineSparPartDto> Lines { get; set; }
    }
}
