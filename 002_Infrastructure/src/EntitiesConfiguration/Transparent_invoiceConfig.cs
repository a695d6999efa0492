/*
 * Maps transparent invoices: a required date-only header with notes and a total, lines owned by
 * the header, and restricted links to a source warehouse, a target warehouse and a currency.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Infrastructure.EntitiesConfiguration
{
    public class Transparent_invoiceConfig : IEntityTypeConfiguration<DomainServices.Entities.Spinning.Transparent_invoice>
    {
        public void Configure(EntityTypeBuilder<DomainServices.Entities.Spinning.Transparent_invoice> builder)
        {


            // Only the calendar day is stored in Date.
            builder.Property(x => x.Date).HasColumnType("Date").IsRequired();
            builder.Property(x => x.Notes).HasMaxLength(200);
            // The total holds at most 999999.999999.
            builder.Property(x => x.Total).HasPrecision(12, 6);
            // Deleting an invoice deletes its lines.
            builder.HasMany(c => c.Lines).WithOne(x => x.Header).HasForeignKey(c => c.HeaderID).OnDelete(DeleteBehavior.Cascade);
            // WarehouseFrom and WarehouseTo are two separate foreign keys, and a warehouse named
            // on either side cannot be deleted while the invoice exists.
            builder.HasOne(x => x.WarehouseFrom).WithMany().HasForeignKey(x => x.WarehouseFromID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.WarehouseTo).WithMany().HasForeignKey(x => x.WarehouseToID).OnDelete(DeleteBehavior.Restrict);
            // A currency in use by any invoice cannot be deleted.
            builder.HasOne(x=>x.Currency).WithMany().HasForeignKey(x => x.CurrencyID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
