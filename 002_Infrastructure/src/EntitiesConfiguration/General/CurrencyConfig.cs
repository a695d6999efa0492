/*
 * Maps Currency to the Currency table with a required name of at most 50 characters.
 */
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.General
{
    public class CurrencyConfig : IEntityTypeConfiguration<Currency>
    {
        public void Configure(EntityTypeBuilder<Currency> builder)
        {
            builder.ToTable("Currency");

            // As a concurrency token, Name is compared on save, so updating a currency whose name
            // changed after loading fails.
            builder.Property(x => x.Name)
            .IsRequired()
            .HasMaxLength(50)
            .IsConcurrencyToken();
        }
    }
}
