/*
 * Configures the foreign keys of purchase order lines. The Header link is paired with the header's
 * Lines collection, while the spare part, technician, user and vendor links have no collection on
 * the other side. Because Header pairs with Lines, a line added to a header's Lines gets its
 * HeaderID when saved.
 */
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.SparePart
{
    public class PurchaseOrderLinesConfig : IEntityTypeConfiguration<PurchaseOrderLines>
    {
        public void Configure(EntityTypeBuilder<PurchaseOrderLines> builder)
        {
            // Deleting a purchase order deletes its lines; the other links block deleting their
            // targets.
            builder.HasOne(x => x.Header).WithMany(x => x.Lines).HasForeignKey(x => x.HeaderID).OnDelete(DeleteBehavior.Cascade);
            builder.HasOne(x => x.SparePart).WithMany().HasForeignKey(x => x.SparePartID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Technician).WithMany().HasForeignKey(x => x.TechnicianID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.User).WithMany().HasForeignKey(x => x.UserID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Vendor).WithMany().HasForeignKey(x => x.VendorID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
