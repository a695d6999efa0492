using DomainServices.Entities.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.General
{
    public class UserSettingConfig : IEntityTypeConfiguration<UserSetting>
    {
        public void Configure(EntityTypeBuilder<UserSetting> builder)
        {
            // Restrict keeps a user from being deleted while a settings row still refers to them.
            builder.HasOne<User>(x => x.User)
                .WithMany()
                .HasForeignKey(x => x.UserID)
                .OnDelete(DeleteBehavior.Restrict);
            // Database defaults apply when the column is not sent on insert; a false value may be
            // omitted by EF and come back true.
            builder.Property(x => x.ShowCtegroyNameInSpinigInvoice).HasDefaultValue(true);
            builder.Property(x => x.ShowAccountsInInvoices).HasDefaultValue(true); // Default to true, meaning accounts are shown in invoices by default
            builder.Property(x => x.ShowJournalEntryButton).HasDefaultValue(true); // Default to true, meaning journal entry button is shown by default

            builder.Property(x => x.AllowChangeInvoiceCurrency).HasDefaultValue(true); // Default to true, meaning currency can be changed in invoices by default
            builder.Property(x => x.AllowNegativeExit).HasDefaultValue(false);
        }
    }
}
