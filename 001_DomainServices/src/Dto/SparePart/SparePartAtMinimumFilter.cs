/*
 * Filters the minimum-stock list by one warehouse and one category.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class SparePartAtMinimumFilter
    {
        public Guid WarehouseID { get; set; }
        public Guid CategoryID { get; set; }
    }
}
