using DomainServices.Entities.Spinning;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;

namespace DomainServices.Entities.SpinningEntities
{

    /// <summary>
    /// Manufacturing document tied to a single lot; its number comes through IInvoiceNo.
    /// </summary>
    public class ManufacturingInvoice : BaseEntity, IInvoiceNo
    {
        public long No { get; set; }
        public string? Note { get; set; }

        public DateTime Date { get; set; }
        /// <summary>
        /// Time is kept in its own field, apart from Date.
        /// </summary>
        public TimeSpan Time { get; set; }


        /// <summary>
        /// does this manufacturing invoice is invoiced or not"
        /// </summary>
        public bool IsClosed { get; set; }

        public Guid LotID { get; set; }
        public Lot Lot { get; set; }
        public ICollection<ManufacturingInvoiceLine> manufacturingInvoiceLines { get; set; }
    }
    public class ManufacturingInvoiceLine : BaseEntity
    {
        public string? Notes { get; set; }

        public Guid ItemID { get; set; }
        public Guid HeaderID { get; set; }

        public decimal Quantity { get; set; }
        public decimal Count { get; set; }


        public ManufacturingInvoice Header { get; set; }
        public Item Item { get; set; }
    }


    /// <summary>
    /// One stock movement made by a manufacturing invoice in one warehouse; a movement in fills
    /// InputQuantity and a movement out fills OutputQuantity.
    /// </summary>
    public class ManufacturingStockTransaction : BaseEntity
    {
        /// <summary>
        /// بيان العملية
        /// </summary>
        public Guid ManufacturingInvoiceID { get; set; }
        public ManufacturingInvoice ManufacturingInvoice { get; set; }

        /// <summary>
        /// الصنف
        /// </summary>
        public Guid ItemID { get; set; }
        public Item Item { get; set; }


        /// <summary>
        /// العملية كانت في أي مستودع
        /// </summary>
        public Guid WarehouseID { get; set; }
        public DomainServices.Entities.General.Warehouse Warehouse { get; set; }

        /// <summary>
        /// كمية الصنف التي جاءت في مستند الإدخال أو تم تحويلها من مستند الهالك
        /// </summary>
        public decimal InputQuantity { get; set; }
        public decimal OutputQuantity { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Neither total is worked out here; whoever writes the row must keep it equal to the
        /// quantity times Price.
        /// </summary>
        public decimal TotalAmount { get; set; }


        /// <summary>
        /// العدد
        /// </summary>
        public decimal? Count { get; set; }


    }
}
