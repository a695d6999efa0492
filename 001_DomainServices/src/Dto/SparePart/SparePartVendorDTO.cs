/*
 * Pairs a spare part's ID with a vendor name.
 */
namespace DomainServices.Dto.SparePart
{
    public class SparePartVendorDTO
    {
        public Guid SparePartID { get; set; }
        public string VendorName { get; set; }

    }
}
