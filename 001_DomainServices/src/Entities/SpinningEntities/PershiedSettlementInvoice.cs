/*
 * Defines a settlement document tied to one Lot that lists two sets of lines, RawMaterials and
 * PershiedMaterials, and names a RawWarehouse and a PershiedWarehouse. Both line types derive from
 * PershiedSettlementInvoiceLine without adding anything, so they differ only by class, and that
 * difference keeps them in separate collections. Price and TotalAmount on the lines are nullable,
 * so a line can carry a quantity with no value.
 */
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;

namespace DomainServices.Entities.SpinningEntities
{
    public class PershiedSettlementInvoice : BaseEntity, IInvoiceNo
    {
        public long No { get; set; }
        public string? Note { get; set; }
        public DateTime Date { get; set; }
        public Guid LotID { get; set; }
        public Lot Lot { get; set; }

        public ICollection<PershiedRawMaterials> RawMaterials { get; set; }
        public ICollection<PershiedMaterials> PershiedMaterials { get; set; }

        public Guid RawWarehouseID { get; set; }
        public DomainServices.Entities.General.Warehouse RawWarehouse { get; set; }
        public Guid PershiedWarehouseID { get; set; }

        public DomainServices.Entities.General.Warehouse PershiedWarehouse { get; set; }
    }
    public class PershiedRawMaterials : PershiedSettlementInvoiceLine
    {


    }
    public class PershiedMaterials : PershiedSettlementInvoiceLine
    {

    }
    public class PershiedSettlementInvoiceLine : BaseEntity
    {
        public Guid HeaderID { get; set; }
        public PershiedSettlementInvoice Header { get; set; }
        public Guid ItemID { get; set; }
        public Item Item { get; set; }

        public decimal Quantity { get; set; }
        public decimal Count { get; set; }
        public decimal? Price { get; set; }
        public decimal? TotalAmount { get; set; }
        public string? Notes { get; set; }
    }
}
