/*
 * Holds a non-nullable date and price for a last purchase.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class LastPurchasePriceAndDateDTO
    {
        public DateTime Date { get; set; }

        public decimal Price { get; set; }
    }
}
