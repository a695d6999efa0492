/*
 * Pairs an item's ID with the name of one vendor.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemVendorDTO
    {
        public Guid ItemID { get; set; }
        public string VendorName { get; set; }
    }
}
