/*
 * Maps the Setting row, which links application defaults to other tables: a default currency, five
 * role-specific warehouses and three main item categories. Each of these links uses Restrict, so a
 * currency, warehouse or category that a setting references cannot be deleted until the setting
 * points elsewhere. It also sets date-only columns, weight precision and a default for the seeding
 * flag.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SparePartEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.General
{
    public class SettingConfig : IEntityTypeConfiguration<Setting>
    {
        public void Configure(EntityTypeBuilder<Setting> builder)
        {
            builder.ToTable("Setting");

            builder.HasOne<Currency>(x => x.Currency)
            .WithMany()
            .HasForeignKey(x => x.DefaultCurrencyID)
            .OnDelete(DeleteBehavior.Restrict);

            // Each warehouse role has its own foreign key and no unique index, so one warehouse
            // may fill several roles at once.
            builder.HasOne<Warehouse>(x => x.PackingWarehouse)
            .WithMany()
            .HasForeignKey(x => x.PackingWarehouseID)
            .OnDelete(DeleteBehavior.Restrict);

            builder.HasOne<Warehouse>(x => x.RawMaterialsWarehouse)
            .WithMany()
            .HasForeignKey(x => x.RawMaterialsWarehouseID)
            .OnDelete(DeleteBehavior.Restrict);

            builder.HasOne<Warehouse>(x => x.ReadyProductWarehouse)
            .WithMany()
            .HasForeignKey(x => x.ReadyProductWarehouseID)
            .OnDelete(DeleteBehavior.Restrict);

            builder.HasOne<Warehouse>(x => x.PerishedWarehouse)
            .WithMany()
            .HasForeignKey(x => x.PerishedWarehouseID)
            .OnDelete(DeleteBehavior.Restrict);

            builder.HasOne<Warehouse>(x => x.ProductionLineWarehouse)
            .WithMany()
            .HasForeignKey(x => x.ProductionLineWarehouseID)
            .OnDelete(DeleteBehavior.Restrict);

            // The Date column type keeps no time part, so any time of day in StartDate or EndDate
            // is lost on save and reads back as midnight.
            builder.Property(x => x.StartDate).HasColumnType("Date");
            builder.Property(x => x.EndDate).HasColumnType("Date");
            // A setting row may be saved before a unit of measurement is chosen.
            builder.Property(x => x.UnitsMeasurement).IsRequired(false);

            // The three ItemCategory links follow the same pattern as the warehouse links, each
            // with its own key column.
            builder.HasOne<ItemCategory>(x => x.MainCategoryReels)
            .WithMany()
            .HasForeignKey(x => x.MainCategoryReelsID)
            .OnDelete(DeleteBehavior.Restrict);

            builder.HasOne<ItemCategory>(x => x.MainCategoryBags)
            .WithMany()
            .HasForeignKey(x => x.MainCategoryBagsID)
            .OnDelete(DeleteBehavior.Restrict);

            builder.HasOne<ItemCategory>(x => x.MainCategorySacks)
            .WithMany()
            .HasForeignKey(x => x.MainCategorySacksID)
            .OnDelete(DeleteBehavior.Restrict);

            // Five decimals keep small weights such as 0.00125 exact, which a scale of 2 would
            // round to 0.00.
            builder.Property(x => x.ReelWeight).HasPrecision(18, 5);
            builder.Property(x => x.BagWeight).HasPrecision(18, 5);
            builder.Property(x => x.IsDataSeeded)
            .HasDefaultValue(false); // Default to false, meaning data is not seeded
        }
    }
}
