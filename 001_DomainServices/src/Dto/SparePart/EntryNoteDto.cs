/*
 * Shapes an entry note as a header with a nested list of lines. EntryNoteDto holds the number, the
 * date with a separate time of day, notes, currency and exchange figures, total, discount, net and
 * tax amounts, payment method, and warehouse, optional vendor and currency IDs. Each
 * EntryNoteLinesDto holds one spare part's count, price, total, unit, notes and production date,
 * plus an optional link to a purchase order line.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.SparePart
{
    public class EntryNoteDto
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public string? Notes { get; set; }
        public string? PurchaseOrderNO { get; set; }
        public decimal ExchangeRate { get; set; }
        public decimal CurrencyEqual { get; set; }
        public decimal Total { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }
        public PaymentMethod PaymentMethod { get; set; }

        public Guid WarehouseID { get; set; }
        public Guid? VendorID { get; set; }
        public Guid CurrencyID { get; set; }

        /// <summary>
        /// Nullable, so a header can arrive with no lines at all; check for null before iterating.
        /// </summary>
        public List<EntryNoteLinesDto>? EntryNoteLines { get; set; }

    }

    public class EntryNoteLinesDto
    {
        public Guid SparePartID { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public string? Unit { get; set; }
        public string? Notes { get; set; }

        public DateTime? ProductionDate { get; set; }

        /// <summary>
        /// These three members are required, so the compiler rejects any creation of a line that
        /// does not set them in its object initializer.
        /// </summary>
        public required string SparePartName { get; set; }
        public required string SparePartSerialNumber { get; set; }
        public required string SparePartOriginalName { get; set; }

        public Guid? PurchaseOrderLineID { get; set; }

        public long? PurchaseOrderLineNO { get; set; }

    }

}
