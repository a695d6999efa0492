/*
 * Holds how much of one spare part a warehouse has and at what average cost, with an optional
 * production date; both IDs are non-nullable Guids.
 */
namespace DomainServices.Entities.SparePartEntities
{
    /// <summary>
    /// رصيد المخزن من الصنف
    /// </summary>
    public class SparePartStock : BaseEntity
    {
        public Guid SparePartID { get; set; }
        public Guid WarehouseID { get; set; }


        public DateTime? ProductionDate { get; set; }
        public decimal Count { get; set; }
        public decimal AVGCost { get; set; }
        public SparePart SparePart { get; set; }
        public General.Warehouse Warehouse { get; set; }


    }
}
