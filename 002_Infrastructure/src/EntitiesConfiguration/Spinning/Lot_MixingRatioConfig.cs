/*
 * Maps lot mixing ratio rows to the Lot_MixingRatio table; each row belongs to a header and is
 * deleted along with it.
 */
using DomainServices.Entities.Spinning;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    class Lot_MixingRatioConfig : IEntityTypeConfiguration<Lot_MixingRatio>
    {
        public void Configure(EntityTypeBuilder<Lot_MixingRatio> builder)
        {
            builder.ToTable("Lot_MixingRatio");

            builder.HasOne(x => x.Header).WithMany(x => x.Lot_MixingRatio)
               .HasForeignKey(x => x.HeaderID).OnDelete(DeleteBehavior.Cascade);

            // Cascade here means deleting an item category also deletes every mixing ratio row
            // that uses it.
            builder.HasOne(x => x.ItemCategory).WithMany().HasForeignKey(x => x.ItemCategoryID).OnDelete(DeleteBehavior.Cascade);
            // Eighteen digits with five after the point.
            builder.Property(x => x.Percent).HasPrecision(18, 5);
        }
    }
}
