/*
 * Holds the filter for lot perished reports: date range, lot, shift list, machine and price list
 * date.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class LotsPershiedDTOFilter
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public Guid LotId { get; set; }
        // Read only by the foreign parts of LotRepository.
        public List<Guid> Shiedslist { get; set; } = new();
        public int MachineId { get; set; }
        public DateTime PriceListDate { get; set; }
    }
}
