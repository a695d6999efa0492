/*
 * EF Core mappings for items, item categories, item stock, and lots with their items. Items and
 * categories get required, concurrency-checked names, and categories point to a parent category.
 * Item stock is a SQL Server temporal table, and lots link to three warehouses.
 */
using DomainServices.Entities.Spinning;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class ItemConfig : IEntityTypeConfiguration<Item>
    {
        public void Configure(EntityTypeBuilder<Item> builder)
        {
            builder.Property(x => x.Name).IsRequired().HasMaxLength(100).IsConcurrencyToken();
            builder.Property(x => x.Code).HasMaxLength(50);
            builder.Property(x => x.LotNo).HasMaxLength(50);
            builder.Property(x => x.VendorLotNo).HasMaxLength(50);
            builder.Property(x => x.countryOfOrigin).HasMaxLength(100);
            builder.Property(x => x.TechnicalSpecifications).HasMaxLength(200);
            builder.Property(x => x.Color).HasMaxLength(100);
            builder.Property(x => x.Unit).HasMaxLength(50);
            builder.Property(x => x.ThreadNumber).HasMaxLength(100);
            builder.Property(x => x.ManufacturingCompany).HasMaxLength(100);

            builder.HasOne(x => x.Category).WithMany().HasForeignKey(x => x.CategoryID).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class ItemCategoryConfig : IEntityTypeConfiguration<ItemCategory>
    {
        public void Configure(EntityTypeBuilder<ItemCategory> builder)
        {
            builder.Property(x => x.Name).IsRequired().HasMaxLength(100).IsConcurrencyToken();
            // With ClientNoAction, deleting a category that still has child categories fails at
            // the database, and EF Core itself changes no tracked children.
            builder.HasOne(x => x.Parent).WithMany().HasForeignKey(x => x.ParentID).OnDelete(DeleteBehavior.ClientNoAction);
        }
    }

    public class ItemStockConfig : IEntityTypeConfiguration<ItemStock>
    {
        public void Configure(EntityTypeBuilder<ItemStock> builder)
        {
            // SQL Server keeps every earlier version of a stock row in ItemStockHistory.
            builder.ToTable("ItemStock", tb => tb.IsTemporal(ttb =>
            {
                ttb.UseHistoryTable("ItemStockHistory");
                // The period columns are mapped here by name. SQL Server writes them on each
                // insert and update, and they mark from when until when each row version was
                // current.
                ttb.HasPeriodStart("PeriodStart").HasColumnName("PeriodStart");
                ttb.HasPeriodEnd("PeriodEnd").HasColumnName("PeriodEnd");
            }));
        }
    }

    public class LotConfig : IEntityTypeConfiguration<Lot>
    {
        public void Configure(EntityTypeBuilder<Lot> builder)
        {
            // Both production dates keep only the calendar day.
            builder.Property(x => x.ProduceStartDate).HasColumnType("Date");
            builder.Property(x => x.ProduceEndDate).HasColumnType("Date");

            // Lot has three separate warehouse links, each with its own key column, so one
            // warehouse may be the input, output or packing-materials warehouse of the same lot.
            // Restrict refuses to delete any warehouse that a lot still names.
            builder.HasOne(x => x.Warehouse_Input).WithMany().HasForeignKey(x => x.WarehouseID_Input).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Warehouse_Output).WithMany().HasForeignKey(x => x.WarehouseID_Output).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Warehouse_PackingMaterials).WithMany().HasForeignKey(x => x.WarehouseID_PackingMaterials).OnDelete(DeleteBehavior.Restrict);
        }
    }

    public class LotItemsConfig : IEntityTypeConfiguration<LotItems>
    {
        public void Configure(EntityTypeBuilder<LotItems> builder)
        {
            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
