/*
 * Maps each JournalEntryLine to the JournalEntryLines table with its amount columns, indexes and
 * links to an account and a currency. The header link is configured from the JournalEntry side,
 * which cascades deletes down to the lines, while any account or currency used by a line cannot be
 * deleted.
 */
using DomainServices.Entities.Accounting;
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Accounting
{
    public class JournalEntryLineConfig : IEntityTypeConfiguration<JournalEntryLine>
    {
        public void Configure(EntityTypeBuilder<JournalEntryLine> builder)
        {
            builder.ToTable("JournalEntryLines");
            // Configure Decimal Precision
            builder.Property(jel => jel.Debit).HasPrecision(18, 2);
            builder.Property(jel => jel.Credit).HasPrecision(18, 2);
            builder.Property(jel => jel.ForeignDebit).HasPrecision(18, 2);
            builder.Property(jel => jel.ForeignCredit).HasPrecision(18, 2);
            // A rate needs more decimals than an amount: precision 18,6 stores 3.141592 exactly,
            // where 18,2 would round it to 3.14.
            builder.Property(jel => jel.ExchangeRate).HasPrecision(18, 6);

            // Configure Indexes
            builder.HasIndex(jel => jel.AccountId);
            // Indexing HeaderId lets all lines of one entry be loaded without scanning the whole
            // table.
            builder.HasIndex(jel => jel.HeaderId);

            // Configure Relationship with Account
            builder.HasOne<Account>(jel => jel.Account)
            .WithMany()
            .HasForeignKey(jel => jel.AccountId)
            .OnDelete(DeleteBehavior.Restrict);

            // Configure Relationship with Currency
            builder.HasOne<Currency>(jel => jel.Currency)
            .WithMany()
            .HasForeignKey(jel => jel.CurrencyId)
            .OnDelete(DeleteBehavior.Restrict);
        }
    }
}
