/*
 * Pairs an item's ID with its total count.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockSummary
    {
        public Guid ItemID { get; set; }
        public decimal TotalCount { get; set; }
    }
}
