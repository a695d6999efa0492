/*
 * Pairs an optional spare part ID with an optional last price.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class LastPriceDTO
    {
        public Guid? SparePartID { get; set; }
        public decimal? LastPrice { get; set; }


    }
}
