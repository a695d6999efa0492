/*
 * One line of a transfer document: item, quantity and count, prices, an optional operating number
 * and a note, linked to its Transparent_invoice through HeaderID and Header.
 */
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities.SpinningEntities
{

    public class Transparent_invoiceLine : BaseEntity
    {
        public Guid HeaderID { get; set; }
        public Guid ItemID { get; set; }
        public long? OperatingNO { get; set; }

        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public decimal PriceAfterDiscount { get; set; }
        public string? Note { get; set; }


        public decimal Count { get; set; }

        public Item Item { get; set; }

        public Transparent_invoice Header { get; set; }
    }
}
