/*
 * Plain property holders: an input with a spare part ID, an optional production date and a count,
 * and a result that wraps one Result value.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class CheckExitEntryInput
    {
        public Guid SparePartID { get; set; }
        public DateTime? ProductionDate { get; set; }
        public decimal Count { get; set; }
    }

    public class CheckExitEntryResult
    {
        public Result Result { get; set; }
    }
}
