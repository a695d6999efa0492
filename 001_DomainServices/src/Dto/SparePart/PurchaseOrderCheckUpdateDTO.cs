/*
 * Carries an optional line ID with a spare part ID and a count.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class PurchaseOrderCheckUpdateDTO
    {
        public Guid? LineID { get; set; }
        public Guid SparePartID { get; set; }
        public decimal Count { get; set; }
    }
}
