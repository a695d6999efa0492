/*
 * Holds a spare-part sales invoice with its warehouse, currency and vendor, payment method,
 * totals, discount and tax figures, exchange rate, accounting account IDs and lines. A second
 * small class pairs a spare part ID with a count.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.SparePart
{
    public class SalesInvoiceSparePartDTO
    {
        public Guid ID { get; set; }
        public Guid WarehouseID { get; set; }
        public Guid CurrencyID { get; set; }
        public Guid VendorID { get; set; }
        public string VendorName { get; set; }
        public string WarehouseName { get; set; }
        public string CurrencyName { get; set; }
        public long No { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public DateTime Date { get; set; }
        public string Notes { get; set; }
        public decimal Total { get; set; }
        /// <summary>
        /// These amounts default to 0 and are plain properties; nothing in this class derives
        /// NetAmount or NetAfterTax from Total, so the code that fills it must keep them
        /// consistent.
        /// </summary>
        public decimal DiscountPercent { get; set; } = 0;
        public decimal DiscountAmount { get; set; } = 0;
        public decimal DiscountTotal { get; set; } = 0;
        public decimal NetAmount { get; set; } = 0;
        public decimal TaxPercent { get; set; } = 0;
        public decimal NetAfterTax { get; set; } = 0;

        /// <summary>
        /// Defaults to 0 here, not to 1.0 as in CreateCheckDto, so an invoice built without setting
        /// it carries a zero rate.
        /// </summary>
        public decimal ExchangeRate { get; set; } = 0;
        public decimal CurrencyEqual { get; set; } = 0;
        public Guid? MainAccountID { get; set; }
        public Guid? CashAccountID { get; set; }
        public Guid? DiscountAccountID { get; set; }
        public Guid? InventoryAccountID { get; set; }
        /// <summary>
        /// No initializer, so it is null until it is assigned.
        /// </summary>
        public ICollection<SalesInvoiceLineSparPartDto> Lines { get; set; }
    }

    public class SalesInvoiceSparePartLinesDto
    {
        public Guid SparePartID { get; set; }
        public decimal Count { get; set; }
    }
}
