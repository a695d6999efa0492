/*
 * Filters stock by warehouse, optional category and search text; status is an integer that
 * defaults to 1.
 */
using DomainServices.Entities.General;
using System;

namespace DomainServices.Dto.SparePart
{
    public class SparePartItemStockFilter
    {
        public Guid WarehouseID { get; set; }
        public Guid? SparePartCategoryID { get; set; }
        public string Search { get; set; }
        public int status { get; set; } = 1;
    }
}
