/*
 * One stock-list row: the part's number, name and category, with its total count and a nullable
 * price and total amount. The names are required members.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class SpartPartStockListDTO
    {
        public Guid SparePartID { get; set; }
        public long No { get; set; }
        public required string PartName { get; set; }
        public required string CategoryName { get; set; }
        public decimal TotalCount { get; set; }
        public decimal? Price { get; set; }
        public decimal? TotalAmount { get; set; }

    }
}
