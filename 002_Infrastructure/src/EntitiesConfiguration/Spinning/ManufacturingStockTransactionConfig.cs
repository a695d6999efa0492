/*
 * Maps manufacturing stock transactions to the ManufacturingStockTransaction table, linking each
 * one to a manufacturing invoice, an item and a warehouse.
 */
using DomainServices.Entities.SpinningEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.EntitiesConfiguration.Spinning
{
    public class ManufacturingStockTransactionConfig : IEntityTypeConfiguration<ManufacturingStockTransaction>
    {
        public void Configure(EntityTypeBuilder<ManufacturingStockTransaction> builder)
        {
            builder.ToTable("ManufacturingStockTransaction");
            // All three links are Restrict: deleting an invoice does not remove its stock rows,
            // and an invoice, item or warehouse with transactions cannot be deleted until they are
            // removed.
            builder.HasOne(x => x.ManufacturingInvoice).WithMany().HasForeignKey(x => x.ManufacturingInvoiceID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Item).WithMany().HasForeignKey(x => x.ItemID).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x =>x.Warehouse).WithMany().HasForeignKey(x => x.WarehouseID).OnDelete(DeleteBehavior.Restrict);
        }
    }
}
