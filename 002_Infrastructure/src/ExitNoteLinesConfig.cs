/*
 * Maps ExitNoteLines rows to the ExitNoteLines table for Entity Framework Core. It caps the note
 * length, gives quantity and money fields fixed decimal precision and stores the production date
 * as a date only. It also ties each line to its header and to a section, machine, technician and
 * spare part.
 */
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class ExitNoteLinesConfig : IEntityTypeConfiguration<ExitNoteLines>
{
    public void Configure(EntityTypeBuilder<ExitNoteLines> builder)
    {
        builder.ToTable("ExitNoteLines");

        builder.Property(x => x.Notes).HasMaxLength(250);
        // Precision 12 with scale 6 leaves six digits before the point, so the largest storable
        // count is 999999.999999.
        builder.Property(x => x.Count).HasPrecision(12, 6);
        builder.Property(x => x.Total).HasPrecision(12, 6);
        builder.Property(x => x.Price).HasPrecision(12, 6);
        builder.Property(x => x.ProductionDate).HasColumnType("Date");



        builder.HasOne(x => x.Header).WithMany(x => x.ExitNodeLines).HasForeignKey(c => c.HeaderID).OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(x => x.Section).WithMany().HasForeignKey(c => c.SectionID).OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(x => x.Machine).WithMany().HasForeignKey(c => c.MachineID).OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(x => x.Technician).WithMany().HasForeignKey(c => c.TechnicianID).OnDelete(DeleteBehavior.Restrict);
        
        builder.HasOne(x => x.SparePart).WithMany().HasForeignKey(c => c.SparePartID).OnDelete(DeleteBehavior.Restrict);


    }
}
