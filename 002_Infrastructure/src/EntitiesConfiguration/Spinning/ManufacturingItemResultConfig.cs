/*
 * Maps manufacturing item results to the ManufacturingItemResults table; each result belongs to a
 * header and points to an item plus three packing references: Reels, Bags and Sacks.
 */
using DomainServices.Entities.Spinning;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class ManufacturingItemResultConfig : IEntityTypeConfiguration<ManufacturingItemResult>
    {
        public void Configure(EntityTypeBuilder<ManufacturingItemResult> builder)
        {
            builder.ToTable("ManufacturingItemResults");
            // Quantity is kept to six integer and six fractional digits.
            builder.Property(x => x.Quantity).HasPrecision(12, 6);


            // Results are deleted along with their header, while every other reference below is
            // Restrict.
            builder.HasOne(c => c.Header).WithMany(x=>x.manufacturingItemResults).HasForeignKey(c => c.HeaderID).OnDelete(DeleteBehavior.Cascade);
            builder.HasOne(c => c.Item).WithMany().HasForeignKey(c => c.ItemID).OnDelete(DeleteBehavior.Restrict);
            // Reels, Bags and Sacks each get their own foreign key, and none of them can be
            // deleted while a result still uses it.
            builder.HasOne(c => c.Reels).WithMany().HasForeignKey(c => c.ReelsID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(c => c.Bags).WithMany().HasForeignKey(c => c.BagsID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(c => c.Sacks).WithMany().HasForeignKey(c => c.SacksID).OnDelete(DeleteBehavior.Restrict);

        }
    }
}
