/*
 * Maps Pershied settlement invoices to the PershiedSettlementInvoice table: a header with a
 * required number and date, tied to a lot and two warehouses, and owning collections of raw and
 * Pershied material lines.
 */
using DomainServices.Entities.SpinningEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    class PershiedSettlementInvoiceConfig : IEntityTypeConfiguration<PershiedSettlementInvoice>
    {
        public void Configure(EntityTypeBuilder<PershiedSettlementInvoice> builder)
        {
            builder.ToTable("PershiedSettlementInvoice");
            // IsRequired makes No and Date non-nullable columns.
            builder.Property(x => x.No).IsRequired();
            builder.Property(x => x.Date).IsRequired();
            builder.Property(x => x.Note).HasMaxLength(200);


            builder.HasOne(x => x.Lot).WithMany().HasForeignKey(x => x.LotID).OnDelete(DeleteBehavior.Restrict);
            // Both line collections use HeaderID and are deleted with the header.
            builder.HasMany(x => x.RawMaterials).WithOne(x => x.Header).HasForeignKey(x => x.HeaderID).OnDelete(DeleteBehavior.Cascade);
            builder.HasMany(x => x.PershiedMaterials).WithOne(x => x.Header).HasForeignKey(x => x.HeaderID).OnDelete(DeleteBehavior.Cascade);
            // The raw and Pershied warehouses are separate foreign keys, and neither warehouse can
            // be deleted while an invoice names it.
            builder.HasOne(x => x.RawWarehouse).WithMany().HasForeignKey(x => x.RawWarehouseID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.PershiedWarehouse).WithMany().HasForeignKey(x => x.PershiedWarehouseID).OnDelete(DeleteBehavior.Restrict);
            // This adds to the earlier Date setting rather than replacing it, so the column is
            // both required and date-only.
            builder.Property(x => x.Date).HasColumnType("date");
        }
    }
}
