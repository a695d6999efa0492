/*
 * Makes Warehouse.Name required, at most 50 characters and a concurrency token, so saving a
 * warehouse whose name changed after loading fails.
 */
using DomainServices.Entities.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.General
{
    public class WarehouseConfig : IEntityTypeConfiguration<Warehouse>
    {
        public void Configure(EntityTypeBuilder<Warehouse> builder)
        {
            builder.Property(x => x.Name)
            .IsRequired()
            .HasMaxLength(50)
            .IsConcurrencyToken();
        }
    }
}
