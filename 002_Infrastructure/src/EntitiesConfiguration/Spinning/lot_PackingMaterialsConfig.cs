/*
 * Maps lot packing material rows to the lot_PackingMaterials table, each owned by a header and
 * pointing to an item.
 */
using DomainServices.Entities.Spinning;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class lot_PackingMaterialsConfig : IEntityTypeConfiguration<Lot_PackingMaterials>
    {
        public void Configure(EntityTypeBuilder<Lot_PackingMaterials> builder)
        {
            builder.ToTable("lot_PackingMaterials");

            // Rows are deleted along with their header.
            builder.HasOne(c => c.Header).WithMany(x => x.lot_PackingMaterials).HasForeignKey(c => c.HeaderID).OnDelete(DeleteBehavior.Cascade);
            // An item used here cannot be deleted.
            builder.HasOne(c => c.Item).WithMany().HasForeignKey(c => c.ItemID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
