/*
 * One report row joining a Transparent invoice's warehouses, currency, number, date and Note with
 * one part line's name, unit, production date, count, price, total and Notes. Note and Notes are
 * separate strings.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class TransparentInvoiceSparePartReportDTO
    {
        public string WarehouseToName { get; set; }
        public string WarehouseFromName { get; set; }
        public string CurrencyName { get; set; }
        public long No { get; set; }
        public DateTime Date { get; set; }
        public string Note { get; set; }
        public required string SparePartName { get; set; }
        public required string Unit { get; set; } 
        public DateTime? ProductionDate { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public string Notes { get; set; }
    }
}
