/*
 * Maps Section to the Sections table; Name is required, capped at 50 characters and compared on
 * save, so updating a section whose name changed after loading fails.
 */
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.General
{
    public class SectionConfig : IEntityTypeConfiguration<Section>
    {
        public void Configure(EntityTypeBuilder<Section> builder)
        {
            builder.ToTable("Sections");
            builder.Property(x => x.Name)
            .IsRequired()
            .HasMaxLength(50)
            .IsConcurrencyToken();
        }
    }
}
