using DomainServices.Entities.General;

namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// Filter of the input-from-vendors reports; an empty VendorID or WarehouseID means all.
    /// </summary>
    public class ReportInputFromVendorsFilter
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public Guid VendorID { get; set; }
        public VendorType? VendorType { get; set; }
        public Guid WarehouseID { get; set; }
    }
}
