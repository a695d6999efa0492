/*
 * EF Core mappings for spare parts, their categories, stock rows and technicians. Names are
 * required, capped in length and used as concurrency tokens, and categories form a tree through a
 * self-referencing ParentID.
 */
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.SparePart
{
    /// <summary>
    /// The entity is written with its full namespace because, inside
    /// Infrastructure.EntitiesConfiguration.SparePart, the bare name SparePart resolves to that
    /// namespace rather than to the class.
    /// </summary>
    public class SparePartConfig : IEntityTypeConfiguration<DomainServices.Entities.SparePartEntities.SparePart>
    {
        public void Configure(EntityTypeBuilder<DomainServices.Entities.SparePartEntities.SparePart> builder)
        {
            builder.Property(x => x.Name).IsRequired().HasMaxLength(100).IsConcurrencyToken();
            builder.Property(x => x.OriginalName).HasMaxLength(100);
            builder.Property(x => x.Barcode).HasMaxLength(50);
            builder.Property(x => x.SerialNumber).HasMaxLength(100);
            builder.Property(x => x.Specifications).HasMaxLength(200);

            builder.HasOne(x => x.Category).WithMany().HasForeignKey(x => x.CategoryID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class SparePartCategoryConfig : IEntityTypeConfiguration<SparePartCategory>
    {
        public void Configure(EntityTypeBuilder<SparePartCategory> builder)
        {
            builder.Property(x => x.Name).IsRequired().HasMaxLength(100).IsConcurrencyToken();
            // ClientNoAction leaves tracked child categories untouched when a parent is deleted
            // and creates the key with no database action. Deleting a category that still has
            // children therefore fails at the database.
            builder.HasOne(x => x.Parent).WithMany().HasForeignKey(x => x.ParentID).OnDelete(DeleteBehavior.ClientNoAction);
        }
    }

    public class SparePartStockConfig : IEntityTypeConfiguration<SparePartStock>
    {
        public void Configure(EntityTypeBuilder<SparePartStock> builder)
        {
            builder.Property(x => x.ProductionDate).HasColumnType("Date");
        }
    }

    public class TechnicianConfig : IEntityTypeConfiguration<Technician>
    {
        public void Configure(EntityTypeBuilder<Technician> builder)
        {
            builder.Property(x => x.Name).IsRequired().HasMaxLength(50).IsConcurrencyToken();
        }
    }
}
