/*
 * Holds entered and exited counts for one spare part in one warehouse on a movement date; both
 * counts are nullable.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public  class SparePartStatmentOldBalanceDTO
    {

        public Guid SparePartID { get; set; }

        public Guid WarehouseID { get; set; }
        public DateTime MovementDate { get; set; }
        public decimal? EnterCount { get; set; }
        public decimal? ExitCount { get; set; }
    }
}
