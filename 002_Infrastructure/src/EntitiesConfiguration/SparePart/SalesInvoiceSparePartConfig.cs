/*
 * EF Core mappings for spare-part sales invoices and transparent invoices, each with its own line
 * type. Headers store Date as a SQL date and cap Notes at 200 characters. Lines cap Notes and
 * store ProductionDate as a date. Every link is Restrict, with no collection back on the
 * referenced side.
 */
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.SparePart
{
    public class SalesInvoiceSparePartConfig : IEntityTypeConfiguration<SalesInvoiceSparePart>
    {
        public void Configure(EntityTypeBuilder<SalesInvoiceSparePart> builder)
        {
            builder.Property(x => x.Date).HasColumnType("Date");
            builder.Property(x => x.Notes).HasMaxLength(200);

            builder.HasOne(x => x.Warehouse).WithMany().HasForeignKey(x => x.WarehouseID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Currency).WithMany().HasForeignKey(x => x.CurrencyID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Vendor).WithMany().HasForeignKey(x => x.VendorID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class SalesInvoiceLineSparePartConfig : IEntityTypeConfiguration<SalesInvoiceLineSparePart>
    {
        public void Configure(EntityTypeBuilder<SalesInvoiceLineSparePart> builder)
        {
            // The line table gets an explicit name that starts with a lower-case letter, while the
            // other types in this file keep EF Core's default table naming.
            builder.ToTable("salesInvoiceLineSparePart");
            builder.Property(x => x.Notes).HasMaxLength(200);
            builder.Property(x => x.ProductionDate).HasColumnType("Date");
            builder.HasOne(x => x.SparePart).WithMany().HasForeignKey(x => x.SparePartID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class TransparentInvoiceSparePartConfig : IEntityTypeConfiguration<TransparentInvoiceSparePart>
    {
        public void Configure(EntityTypeBuilder<TransparentInvoiceSparePart> builder)
        {
            builder.Property(x => x.Date).HasColumnType("Date");
            builder.Property(x => x.Notes).HasMaxLength(200);

            // WarehouseFrom and WarehouseTo are two links to the warehouse entity, each through
            // its own key column. Deleting a warehouse is therefore refused while it is either the
            // from or the to warehouse of any transparent invoice.
            builder.HasOne(x => x.WarehouseFrom).WithMany().HasForeignKey(x => x.WarehouseFromID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.WarehouseTo).WithMany().HasForeignKey(x => x.WarehouseToID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Currency).WithMany().HasForeignKey(x => x.CurrencyID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class TransparentInvoiceLineSparePartConfig : IEntityTypeConfiguration<TransparentInvoiceLineSparePart>
    {
        public void Configure(EntityTypeBuilder<TransparentInvoiceLineSparePart> builder)
        {
            builder.Property(x => x.Notes).HasMaxLength(200);
            builder.Property(x => x.ProductionDate).HasColumnType("Date");
            builder.HasOne(x => x.SparePart).WithMany().HasForeignKey(x => x.SparePartID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
