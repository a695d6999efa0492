/*
 * Maps Machine to the table Machine, with a required Name of at most 100 characters.
 */
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.SparePart
{
    public class MachineConfig : IEntityTypeConfiguration<Machine>
    {
        public void Configure(EntityTypeBuilder<Machine> builder)
        {
            builder.ToTable("Machine");
            // As a concurrency token, the original Name is checked on update and delete. If it
            // changed in the meantime, SaveChanges throws DbUpdateConcurrencyException.
            builder.Property(x => x.Name)
            .IsRequired()
            .HasMaxLength(100)
            .IsConcurrencyToken();

            // Deleting a section is blocked while machines belong to it.
            builder.HasOne(x => x.Section).WithMany().HasForeignKey(x => x.SectionID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
