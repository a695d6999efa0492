/*
 * Holds a purchase order line's ID, number, count and price, with no other members.
 */
using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Dto.SparePart
{
    public class PurchaseOrderLineData
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
    }
}
