/*
 * Selects one spare part in one warehouse over the FromDate to ToDate range for the stock
 * statement.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Dto.SparePart
{
    public class SparePartStatmentFilter
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public Guid SpareID { get; set; }
        public Guid WarehouseID { get; set; }

    }
}
