/*
 * Maps a main invoice's output lines to the MainInvoiceLine_OutPuts table, with the same note
 * length, decimal scale and delete rules as the input lines.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainServices.Entities.SpinningEntities;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class MainInvoiceLineOutPutConfig : IEntityTypeConfiguration<MainInvoiceLine_OutPut>
    {
        public void Configure(EntityTypeBuilder<MainInvoiceLine_OutPut> builder)
        {
            builder.ToTable("MainInvoiceLine_OutPuts");
            builder.Property(x => x.Note).HasMaxLength(200);
            builder.Property(x => x.Price).HasPrecision(12, 6);
            builder.Property(x => x.Total).HasPrecision(12, 6);
            builder.Property(x => x.Quantity).HasPrecision(12, 6);
            // Four columns at (12, 6), so at most 999999.999999 each.
            builder.Property(x => x.PriceAfterDiscount).HasPrecision(12, 6);



            // An item referenced by output lines cannot be removed until those lines are gone.
            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
            // Deleting the header invoice deletes all of its output lines.
            builder.HasOne(x => x.Header).WithMany(x => x.Lines).HasForeignKey(x => x.HeaderID).OnDelete(DeleteBehavior.Cascade);
        }
    }
}
