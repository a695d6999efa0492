/*
 * Maps manufacturing invoice lines, each tied to an item and to its header invoice, describing
 * from the line side the relation that ManufacturingInvoiceConfig sets up from the header side.
 */
using DomainServices.Entities.SpinningEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class ManufacturingInvoiceLineConfig : IEntityTypeConfiguration<ManufacturingInvoiceLine>
    {
        public void Configure(EntityTypeBuilder<ManufacturingInvoiceLine> builder)
        {
            builder.Property(x=>x.Notes).HasMaxLength(100);
            builder.Property(x => x.Quantity).HasPrecision(12, 6);

            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
            // Mirrors the HasMany in ManufacturingInvoiceConfig with the same key and cascade, so
            // both ends agree whichever is applied last.
            builder.HasOne(x => x.Header).WithMany(x => x.manufacturingInvoiceLines).HasForeignKey(x => x.HeaderID).OnDelete(DeleteBehavior.Cascade);

        }
    }
}
