/*
 * Filters the technician totals by section, machine, technician and warehouse, and by a date
 * range; all four IDs are non-nullable Guids.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class TotalQuentityByTechnicianFilter
    {
        public Guid SectionID { get; set; }
        public Guid MachineID { get; set; }
        public Guid TechnicanID { get; set; }
        public Guid WarehouseID { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
