/*
 * Holds a quantity total and an amount total for one section, machine, technician and warehouse,
 * each of them given by name as a string.
 */
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto.SparePart
{
    public   class TotalQuentityByTechnicianDTO
    {
        public string SectionName { get; set; }
        public string MachineName { get; set; }
        public string TechnicianName { get; set; }
        public string WarehouseName { get; set; }
        public decimal TotalQuentity { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
