/*
 * Maps a main invoice's input lines to the MainInvoiceLine_InPuts table, capping text lengths,
 * fixing the decimal scale of money and quantity, and tying each line to its header invoice and an
 * item.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainServices.Entities.SpinningEntities;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class MainInvoiceLineInPutConfig : IEntityTypeConfiguration<MainInvoiceLine_InPut>
    {
        public void Configure(EntityTypeBuilder<MainInvoiceLine_InPut> builder)
        {
            builder.ToTable("MainInvoiceLine_InPuts");
            builder.Property(x => x.Note).HasMaxLength(200);
            // Price, Total, Quantity and PriceAfterDiscount all use (12, 6), which leaves six
            // integer digits, so 1234567.5 will not fit.
            builder.Property(x => x.Price).HasPrecision(12, 6);
            builder.Property(x => x.Total).HasPrecision(12, 6);
            builder.Property(x => x.Quantity).HasPrecision(12, 6);
            builder.Property(x => x.PriceAfterDiscount).HasPrecision(12, 6);
            builder.Property(x => x.OperatingNO).HasMaxLength(100);

            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
            // Lines are deleted with their header, while an item used by any line cannot be
            // deleted.
            builder.HasOne(x => x.Header).WithMany(x => x.Lines).HasForeignKey(x => x.HeaderID).OnDelete(DeleteBehavior.Cascade);
        }
    }
}
