/*
 * Defines invoice data shapes: MainInvoiceDTO holds a header with warehouse, currency, vendor,
 * amounts and accounts, and its two subclasses swap in line types that add an operating number.
 * The two report DTOs flatten header and line into one row per line for printing.
 * MainInvoiceLineDto is the base line with required category, item and unit names.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Invoice header plus lines; the amount fields are stored as given, and nothing here derives
    /// NetAmount, DiscountTotal or NetAfterTax from the others.
    /// </summary>
    public class MainInvoiceDTO
    {

        public Guid ID { get; set; }
        public Guid WarehouseID { get; set; }
        public Guid CurrencyID { get; set; }
        public Guid? VendorID { get; set; }
        public string WarehouseName { get; set; }
        public string CurrencyName { get; set; }
        public string VendorName { get; set; }

        /// <summary>
        /// No and DocNo are two separate long numbers.
        /// </summary>
        public long No { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public DateTime Date { get; set; }
        public string Notes { get; set; }

        public decimal Total { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }
        /// <summary>
        /// ExchangeRate and CurrencyEqual are stored independently; nothing here computes one from
        /// the other.
        /// </summary>
        public decimal ExchangeRate { get; set; }
        public decimal CurrencyEqual { get; set; }
        public int Type { get; set; }

        public long DocNo { get; set; }
        public Guid? MainAccountID { get; set; } //first column that we open.
        public Guid? CashAccountID { get; set; } //default will be here when user t
        public Guid? DiscountAccountID { get; set; } //لو فيه خصم هيخش في هذا الحساب.
        public Guid? InventoryAccountID { get; set; }
        /// <summary>
        /// Base Lines, hidden by the subclasses with new rather than overridden.
        /// </summary>
        public ICollection<MainInvoiceLineDto> Lines { get; set; }
    }

    /// <summary>
    /// The new Lines hides the base one: through a MainInvoiceInPutDTO reference it is
    /// ICollection&lt;MainInvoiceLineInPutDto&gt;, but through a MainInvoiceDTO reference code sees
    /// the base Lines, a separate property that stays null unless set.
    /// </summary>
    public class MainInvoiceInPutDTO: MainInvoiceDTO
    {
        public new ICollection<MainInvoiceLineInPutDto> Lines { get; set; }
    }
    /// <summary>
    /// Same hiding as the input DTO: the base Lines and this Lines are separate storage.
    /// </summary>
    public class MainInvoiceOutPutDTO: MainInvoiceDTO
    {
        public new ICollection<MainInvoiceLineOutPutDto> Lines { get; set; }
    }

    /// <summary>
    /// One flattened report row: invoice header fields repeated on every line, plus the line's
    /// item, operating number, quantity, count, price, total and a sort number.
    /// </summary>
    public class MainInvoice_InputReportDTO
    {



        public string WarehouseName { get; set; }
        public string CurrencyName { get; set; }
        public string VendorName { get; set; }

        public long No { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Note and Notes are two separate strings in this row.
        /// </summary>
        public string Note { get; set; }

        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }

        public int Type { get; set; }

        public string ItemCategoryName { get; set; }
        public string ItemName { get; set; }
        public string ItemUnit { get; set; }
        public long? OperatingNO { get; set; }
        public decimal Quantity { get; set; }
        public decimal Count { get; set; }

        public decimal Price { get; set; }

        public decimal Total { get; set; }
        public string Notes { get; set; }

        public string TypeName { get; set; }
        public long DocNo { get; set; }

        public int SortID { get; set; }


    }

    /// <summary>
    /// Output report row: the input row's columns plus VendorNO as a string, without SortID.
    /// </summary>
    public class MainInvoice_OutPutReportDTO
    {

        public string WarehouseName { get; set; }
        public string CurrencyName { get; set; }
        public string VendorName { get; set; }

        public string VendorNO { get; set; }

        public long No { get; set; }

        public long DocNo { get; set; }
        public DateTime Date { get; set; }
        public string Note { get; set; }

        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }

        public int Type { get; set; }

        public string ItemCategoryName { get; set; }
        public string ItemName { get; set; }
        public string ItemUnit { get; set; }
        public long? OperatingNO { get; set; }
        public decimal Quantity { get; set; }
        public decimal Count { get; set; }

        public decimal Price { get; set; }

        public decimal Total { get; set; }
        public string Notes { get; set; }

        public string TypeName { get; set; }


    }

    /// <summary>
    /// Base invoice line; its three name properties are required, so every initializer, including
    /// those of the subclasses, must set them.
    /// </summary>
    public class MainInvoiceLineDto
    {

        public Guid ItemID { get; set; }
        public required string ItemCategoryName { get; set; } // doesn't required.
        public required string ItemName { get; set; } // doesn't required.
        public required string ItemUnit { get; set; } // doesn't required.
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Total is stored, not derived from Quantity and Price.
        /// </summary>
        public decimal Total { get; set; }
        public string Note { get; set; }
        public decimal Count { get; set; }

    }

    /// <summary>
    /// Adds a nullable operating number to the base line; the input and output lines have the same
    /// shape but are distinct types, each paired with its own invoice DTO.
    /// </summary>
    public class MainInvoiceLineInPutDto : MainInvoiceLineDto
    {
        public  long? OperatingNO { get; set; }
    }

    public class MainInvoiceLineOutPutDto : MainInvoiceLineDto
    {
        public long? OperatingNO { get; set; }
    }
}
