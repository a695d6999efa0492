/*
 * Records a transfer of items from one warehouse to another. The header carries a currency,
 * exchange rate, currency equivalent and total, and the lines live in Transparent_invoiceLine.
 * Both warehouse IDs are non-nullable Guids.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;

namespace DomainServices.Entities.Spinning
{

    public class Transparent_invoice : BaseEntity, IInvoiceNo
    {
        public long No { get; set; }

        /// <summary>
        /// مستودع المصدر
        /// </summary>
        public Guid WarehouseFromID { get; set; }

        /// <summary>
        /// مستودع الوجهة
        /// </summary>
        public Guid WarehouseToID { get; set; }
        public Guid CurrencyID { get; set; }
        public DateTime Date { get; set; }
        public string? Notes { get; set; }

        public decimal Total { get; set; }
        public decimal ExchangeRate { get; set; }
        public decimal CurrencyEqual { get; set; }
        public Currency Currency { get; set; }
        public Warehouse WarehouseFrom { get; set; }
        public Warehouse WarehouseTo { get; set; }
        /// <summary>
        /// Each line points back to this header through HeaderID and Header.
        /// </summary>
        public ICollection<Transparent_invoiceLine> Lines { get; set; }
    }
}
