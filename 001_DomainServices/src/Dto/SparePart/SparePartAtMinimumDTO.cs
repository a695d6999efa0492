/*
 * A spare part with its total count shown against its integer MinimumOrder, along with its number,
 * name, category, price, vendor and image bytes.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class SparePartAtMinimumDTO
    {
        public Guid SparePartID { get; set; }
        public long No { get; set; }
        public string PartName { get; set; }
        public string CategoryName { get; set; }
        public decimal TotalCount { get; set; }
        public int MinimumOrder { get; set; }
        public decimal Price { get; set; }
        public string VendorName { get; set; }
        public byte[] imageData { get; set; }
    }
}
