/*
 * EF Core mappings for MainInvoice_InPut, MainInvoice_Output, PershiedRawMaterials,
 * PershiedMaterials and Transparent_invoiceLine. The two invoice headers are configured the same
 * way: a date-only Date, Notes of up to 200 characters, and restricted links to warehouse and
 * currency. The other three types each cap a note column at 200 characters and restrict deleting
 * the referenced Item.
 */
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class MainInvoiceInPutConfig : IEntityTypeConfiguration<MainInvoice_InPut>
    {
        public void Configure(EntityTypeBuilder<MainInvoice_InPut> builder)
        {
            builder.Property(x => x.Date).HasColumnType("Date");
            builder.Property(x => x.Notes).HasMaxLength(200);
            // With Restrict, a warehouse or currency used by any input invoice cannot be deleted.
            builder.HasOne(x => x.Warehouse).WithMany().HasForeignKey(x => x.WarehouseID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Currency).WithMany().HasForeignKey(x => x.CurrencyID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class MainInvoiceOutPutConfig : IEntityTypeConfiguration<MainInvoice_Output>
    {
        public void Configure(EntityTypeBuilder<MainInvoice_Output> builder)
        {
            builder.Property(x => x.Date).HasColumnType("Date");
            builder.Property(x => x.Notes).HasMaxLength(200);
            builder.HasOne(x => x.Warehouse).WithMany().HasForeignKey(x => x.WarehouseID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Currency).WithMany().HasForeignKey(x => x.CurrencyID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class PershiedRawMaterialsConfig : IEntityTypeConfiguration<PershiedRawMaterials>
    {
        public void Configure(EntityTypeBuilder<PershiedRawMaterials> builder)
        {
            // PershiedRawMaterials and PershiedMaterials get the same settings: Notes of up to 200
            // characters and a restricted Item link.
            builder.Property(x => x.Notes).HasMaxLength(200);
            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class PershiedMaterialsConfig : IEntityTypeConfiguration<PershiedMaterials>
    {
        public void Configure(EntityTypeBuilder<PershiedMaterials> builder)
        {
            builder.Property(x => x.Notes).HasMaxLength(200);
            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class Transparent_invoiceLineConfig : IEntityTypeConfiguration<Transparent_invoiceLine>
    {
        public void Configure(EntityTypeBuilder<Transparent_invoiceLine> builder)
        {
            // On this type the note property is Note, not Notes as on the other types, so the
            // length cap goes through a different property name.
            builder.Property(x => x.Note).HasMaxLength(200);
            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
