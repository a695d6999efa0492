/*
 * EF Core mappings for spare-part entry notes and their lines, exit notes, and exit notes by
 * technician. Each Configure call narrows date columns to the SQL date type, bounds note lengths,
 * and declares links whose WithMany() has no argument, so the referenced entity has no collection
 * pointing back. Every link is Restrict except the purchase order line link, which is SetNull.
 */
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.SparePart
{
    public class EntryNoteConfig : IEntityTypeConfiguration<EntryNote>
    {
        public void Configure(EntityTypeBuilder<EntryNote> builder)
        {
            // With column type Date only the calendar day is stored, so any time of day on Date is
            // lost when it is saved.
            builder.Property(x => x.Date).HasColumnType("Date");
            builder.Property(x => x.Notes).HasMaxLength(250);

            // Restrict makes the database refuse to delete a warehouse, vendor or currency that an
            // entry note still points to.
            builder.HasOne(x => x.Warehouse).WithMany().HasForeignKey(x => x.WarehouseID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Vendor).WithMany().HasForeignKey(x => x.VendorID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Currency).WithMany().HasForeignKey(x => x.CurrencyID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class EntryNoteLinesConfig : IEntityTypeConfiguration<EntryNoteLines>
    {
        public void Configure(EntityTypeBuilder<EntryNoteLines> builder)
        {
            builder.Property(x => x.Notes).HasMaxLength(250);
            builder.Property(x => x.ProductionDate).HasColumnType("Date");

            // Deleting a purchase order line clears the link of the entry lines that received it.
            builder.HasOne(x => x.PurchaseOrderLine).WithMany().HasForeignKey(x => x.PurchaseOrderLineID).OnDelete(DeleteBehavior.SetNull);
            builder.HasOne(x => x.SparePart).WithMany().HasForeignKey(x => x.SparePartID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class ExitNoteConfig : IEntityTypeConfiguration<ExitNote>
    {
        public void Configure(EntityTypeBuilder<ExitNote> builder)
        {
            builder.Property(x => x.Date).HasColumnType("Date");
            builder.HasOne(x => x.Warehouse).WithMany().HasForeignKey(x => x.WarehouseID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class ExiteNoteByTechnicianConfig : IEntityTypeConfiguration<ExiteNoteByTechnician>
    {
        public void Configure(EntityTypeBuilder<ExiteNoteByTechnician> builder)
        {
            builder.Property(x => x.Date).HasColumnType("Date");
            // time(0) keeps whole seconds only, so any fraction of a second in Time is dropped
            // when it is saved.
            builder.Property(x => x.Time).HasColumnType("time(0)");

            builder.HasOne(x => x.SparePart).WithMany().HasForeignKey(x => x.SparePartID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Section).WithMany().HasForeignKey(x => x.SectionID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Machine).WithMany().HasForeignKey(x => x.MachineID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Technician).WithMany().HasForeignKey(x => x.TechnicianID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
