/*
 * Maps manufacturing invoice headers: a required date-only column, a short note, lines owned by
 * the header, and a restricted link to a lot.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainServices.Entities.SpinningEntities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class ManufacturingInvoiceConfig : IEntityTypeConfiguration<ManufacturingInvoice>
    {
        public void Configure(EntityTypeBuilder<ManufacturingInvoice> builder)
        {
            // The Date column type keeps only the calendar day, so any time part is not stored.
            builder.Property(x => x.Date).HasColumnType("Date").IsRequired();
            builder.Property(x => x.Note).HasMaxLength(100);


            builder.HasMany(c => c.manufacturingInvoiceLines).WithOne(x => x.Header).HasForeignKey(c => c.HeaderID).OnDelete(DeleteBehavior.Cascade);
            // A lot cannot be deleted while any manufacturing invoice refers to it.
            builder.HasOne(x => x.Lot).WithMany().HasForeignKey(x => x.LotID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
