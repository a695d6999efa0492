/*
 * Defines a shared invoice header for the spinning module and two concrete kinds, one for input
 * and one for output. MainInvoice holds the warehouse, currency, optional vendor, date, notes and
 * the money totals. Each subclass adds its own Type enum and a Lines collection of the matching
 * line class, so input and output lines never mix in one collection. The input invoice also
 * exposes [NotMapped] aliases.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DomainServices.Entities.General;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities.Spinning
{
    public class MainInvoice : InvoiceBaseEntity
    {
        public Guid WarehouseID { get; set; }

        public Guid CurrencyID { get; set; }
        public Guid? VendorID { get; set; }


        /// <summary>
        /// التاريخ
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// ملاحظات
        /// </summary>
        public string? Notes { get; set; }


        public decimal Total { get; set; }
        public decimal DiscountPercent { get; set; } // inserted by manuyal
        public decimal DiscountAmount { get; set; } // inserted by manuyal
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }

        /// <summary>
        /// معدل الصرف
        /// </summary>
        public decimal ExchangeRate { get; set; }
        /// <summary>
        /// المعادل للعملة
        /// </summary>
        public decimal CurrencyEqual { get; set; }
        public long DocNo { get; set; }

        public Vendor? Vendor { get; set; }
        public Currency? Currency { get; set; }
        public Warehouse Warehouse { get; set; }
    }
    public class MainInvoice_InPut : MainInvoice
    {

        public MainInvoiceType_Input Type { get; set; }


        /// <summary>
        /// التفاصيل
        /// </summary>
        public ICollection<MainInvoiceLine_InPut> Lines { get; set; }

        // Not columns of this product's input invoice: read only by the foreign parts of
        // ItemRepository.
        [NotMapped] public ICollection<MainInvoiceLine_InPut> mainInvoiceLine_InPuts { get => Lines; set => Lines = value; }
        /// <summary>
        /// StoreID reads and writes WarehouseID, and mainInvoiceLine_InPuts on the line above
        /// returns the same Lines collection, so changes made through either name land in the
        /// mapped property.
        /// </summary>
        [NotMapped] public Guid StoreID { get => WarehouseID; set => WarehouseID = value; }
        [NotMapped] public Guid? ToStoreID { get; set; }
        [NotMapped] public Warehouse? ToStore { get; set; }
        /// <summary>
        /// ToStoreID, ToStore and Client are independent in-memory values that are never saved with
        /// the invoice.
        /// </summary>
        [NotMapped] public ForeignNamed? Client { get; set; }
    }
    public class MainInvoice_Output : MainInvoice
    {
        public MainInvoiceType_Output Type { get; set; }


        /// <summary>
        /// التفاصيل
        /// </summary>
        public ICollection<MainInvoiceLine_OutPut> Lines { get; set; }
    }
}
