/*
 * Maps Vendor to the Vendor table, with a required name of up to 100 characters that is checked
 * for concurrency, a No of at most 50 characters, and a currency that cannot be deleted while
 * vendors use it.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.General
{
    internal class VendorConfig : IEntityTypeConfiguration<Vendor>
    {
        public void Configure(EntityTypeBuilder<Vendor> builder)
        {
            builder.ToTable("Vendor");
            builder.Property(x => x.Name)
            .IsRequired()
            .HasMaxLength(100)
            .IsConcurrencyToken();

            builder.Property(x => x.No)
            .HasMaxLength(50);

            builder.HasOne<Currency>(x => x.Currency)
            .WithMany()
            .HasForeignKey(x => x.CurrencyID)
            .OnDelete(DeleteBehavior.Restrict);

            // Maps IsVendor as a column using default conventions, with no extra rules.
            builder.Property(e => e.IsVendor);
        }
    }
}
