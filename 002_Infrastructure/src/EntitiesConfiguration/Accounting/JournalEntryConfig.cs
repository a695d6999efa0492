/*
 * Maps the JournalEntry header, with numbering unique per entry type, a date index, links to a
 * currency and a cash account, and its collection of lines. Deleting a header cascades to its
 * JournalEntryLine rows, but a referenced currency or cash account cannot be deleted. Because the
 * unique index covers both columns, the same No may repeat across entry types: No 5 can exist once
 * for each JournalEntryType.
 */
using DomainServices.Entities.Accounting;
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Accounting
{
    public class JournalEntryConfig : IEntityTypeConfiguration<JournalEntry>
    {
        /// <summary>
        /// ExchangeRate keeps six decimals, so a rate such as 1.234567 is stored exactly, unlike
        /// the two-decimal amounts.
        /// </summary>
        public void Configure(EntityTypeBuilder<JournalEntry> builder)
        {
            // Configure Unique Index on JournalEntryType and No
            builder.HasIndex(je => new { je.JournalEntryType, je.No }).IsUnique();

            // Configure Index on Date
            builder.HasIndex(je => je.Date);

            // Configure Relationship with Currency
            builder.HasOne<Currency>(je => je.Currency)
            .WithMany()
            .HasForeignKey(je => je.CurrencyId)
            .OnDelete(DeleteBehavior.Restrict);

            // Configure Relationship with CashAccount
            builder.HasOne<Account>(je => je.CashAccount)
            .WithMany()
            .HasForeignKey(je => je.CashAccountId)
            .OnDelete(DeleteBehavior.Restrict);

            // Configure Decimal Precision
            builder.Property(je => je.ExchangeRate).HasPrecision(18, 6);

            // Configure One-to-Many with JournalEntryLines
            builder.HasMany(je => je.Lines)
            .WithOne(jel => jel.Header)
            .HasForeignKey(jel => jel.HeaderId)
            .OnDelete(DeleteBehavior.Cascade);

            // Configure RowVersion
            builder.Property(je => je.RowVersion).IsRowVersion();
        }
    }
}
