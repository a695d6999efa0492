/*
 * Defines the line shape shared by input and output invoices: item, quantity and count, price and
 * total, discounted price, cost price and cost total, and an optional operating number. The base
 * class holds HeaderID, while each subclass adds a Header navigation typed to its own invoice, so
 * an input line can only point at an input invoice.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities.SpinningEntities
{
    public class MainInvoiceLine : BaseEntity
    {
        public Guid HeaderID { get; set; }


        public Guid ItemID { get; set; }

        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public decimal PriceAfterDiscount { get; set; }


        //التكلفة
        public decimal CostPrice { get; set; }
        public decimal CostTotal { get; set; }

        //تفاصيل
        public string? Note { get; set; }

        /// <summary>
        /// للربط مع العملية التشغيلية في الإنتاج
        /// </summary>
        public long? OperatingNO { get; set; }

        public Item Item { get; set; }

        public decimal Count { get; set; }
    }
    public class MainInvoiceLine_InPut : MainInvoiceLine
    {
        public MainInvoice_InPut Header { get; set; }

        // Not columns of this product's input line: read only by the foreign parts of
        // ItemRepository.
        [NotMapped] public decimal QuantityInStock { get; set; }
        /// <summary>
        /// LotID, UnitRate, SecondaryQty, IsSecondary and QuantityInStock exist only in memory and
        /// are not saved with the line.
        /// </summary>
        [NotMapped] public Guid? LotID { get; set; }
        [NotMapped] public decimal UnitRate { get; set; }
        [NotMapped] public decimal SecondaryQty { get; set; }
        [NotMapped] public bool IsSecondary { get; set; }
    }
    public class MainInvoiceLine_OutPut : MainInvoiceLine
    {
        public MainInvoice_Output Header { get; set; }
    }
}
