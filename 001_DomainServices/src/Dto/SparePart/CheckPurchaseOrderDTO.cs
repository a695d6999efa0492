/*
 * Two property-only classes: one pairs an optional purchase order line ID with a spare part ID and
 * count, and the other returns that part's ID with an optional name and message.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class CheckPurchaseOrderDTO
    {
        public Guid? PurchaseOrderLineID { get; set; }
        public Guid SparePartID { get; set; }
        public decimal Count { get; set; }

    }

    public class CheckPurchaseOrderResultDTO
    {
        public Guid SparePartID { get; set; }

        public string? SparePartName { get; set; }
    
        public string? Msg { get; set; }
    }
}
