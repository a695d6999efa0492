/*
 * Pairs an item's ID with its last price; both may be null.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class LastPriceItemDTO
    {
        public Guid? ItemID { get; set; }
        public decimal? LastPrice { get; set; } // آخر سعر
    }
}
