/*
 * Flattened report row for entry notes. Each instance repeats the header fields (number, date,
 * purchase order number, discount, net and tax amounts, and warehouse, vendor and currency names)
 * beside one line's spare part, count, price, total, unit and notes. It also carries a type name
 * and an EntryNoteType value.
 */
using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Dto.SparePart
{
    // قطع الغيار المستوردة (المشتريات)
    public class EntryNoteReportDTO
    {
        // رأس الفاتورة
        public long No { get; set; }
        public DateTime Date { get; set; }
        public string? Note { get; set; }
        public string? PurchaseOrderNO { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }
        public string? WarehouseName { get; set; }
        public string? VendorName { get; set; }
        public string? CurrencyName { get; set; }

        // تفاصيل الفاتورة
        public string? SparePartName { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public string? Unit { get; set; }
        public string? Notes { get; set; }

        public string? TypeName { get; set; }

        /// <summary>
        /// Non-nullable here, unlike the long? on EntryNoteLinesDto, so a row whose value is never
        /// set reads as 0.
        /// </summary>
        public long PurchaseOrderLineNO { get; set; }

        public DateTime? ProductionDate { get; set; }


        public EntryNoteType Type { get; set; }
    }
}
