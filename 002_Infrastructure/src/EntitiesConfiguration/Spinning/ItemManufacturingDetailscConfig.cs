/*
 * Maps item manufacturing detail rows for Entity Framework Core, linking each row to its item and
 * its item category, with deletes restricted on both links.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class ItemManufacturingDetailscConfig : IEntityTypeConfiguration<DomainServices.Entities.Spinning.ItemManufacturingDetails>
    {
        public void Configure(EntityTypeBuilder<DomainServices.Entities.Spinning.ItemManufacturingDetails> builder)
        {
            // Twelve digits with six after the point, so Percent holds at most 999999.999999.
            builder.Property(x => x.Percent).HasPrecision(12, 6);

            builder.HasOne(x => x.ItemCategory).WithMany().HasForeignKey(x => x.ItemCategoryID).OnDelete(DeleteBehavior.Restrict);

            // An item with detail rows cannot be deleted until those rows are removed.
            builder.HasOne(x => x.Item).WithMany(x => x.ItemManufacturingDetails).HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);



        }
    }
}
