/*
 * Maps the Account entity for Entity Framework Core, with unique account numbers, a two-decimal
 * balance, a parent-child account tree and a link to a currency. The Restrict delete rules mean a
 * parent account or a currency cannot be deleted while accounts still point to it.
 */
using DomainServices.Entities.Accounting;
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Accounting
{
    public class AccountConfig : IEntityTypeConfiguration<Account>
    {
        /// <summary>
        /// The row version acts as a concurrency token, so saving an account that changed after it
        /// was loaded fails instead of silently overwriting it.
        /// </summary>
        public void Configure(EntityTypeBuilder<Account> builder)
        {
            // Configure Unique Index on No
            builder.HasIndex(a => a.No).IsUnique();

            // Configure Decimal Precision
            builder.Property(a => a.CurrentBalance).HasPrecision(18, 2);

            // Configure Self-Referencing Relationship
            builder.HasOne(a => a.ParentAccount)
            .WithMany(a => a.ChildAccounts)
            .HasForeignKey(a => a.ParentAccountId)
            .OnDelete(DeleteBehavior.Restrict);

            // Configure Relationship with Currency
            builder.HasOne<Currency>(a => a.Currency)
            .WithMany()
            .HasForeignKey(a => a.CurrencyId)
            .OnDelete(DeleteBehavior.Restrict);

            // Configure RowVersion
            builder.Property(a => a.RowVersion).IsRowVersion();
        }
    }
}
