/*
 * Adds fourteen get-only DbSet properties for element types that the model leaves out, kept apart
 * from the mapped sets. Each property calls Set<T>() on every read instead of holding a field. A
 * query on one of these sets still needs T to be an entity type in the model.
 */
using DomainServices.Entities.Spinning;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Utilities;

// Sets read only by the foreign parts of LotRepository. Their element types are [NotMapped] and
// stay out of the model: this product's database has no such tables or views.
public partial class AppDbContext
{
    /// <summary>
    /// Lots is a different set from the Lot set that AllocationRawItemsToLotsDTO joins against, and
    /// the two have different element types.
    /// </summary>
    public DbSet<Lots> Lots => Set<Lots>();
    public DbSet<PriceLists> PriceLists => Set<PriceLists>();
    public DbSet<Lot_Daily_Transactions> Lot_Daily_Transactions => Set<Lot_Daily_Transactions>();
    public DbSet<Lot_Daily_Balance> Lot_Daily_Balance => Set<Lot_Daily_Balance>();
    public DbSet<storage_Keeper_Transactions> storage_Keeper_Transactions => Set<storage_Keeper_Transactions>();
    public DbSet<ManufacturingOrderInput> ManufacturingOrderInput => Set<ManufacturingOrderInput>();
    public DbSet<ManufacturingAccounterSetting> ManufacturingAccounterSetting => Set<ManufacturingAccounterSetting>();
    public DbSet<RaisingDeliveryNoteFactory> RaisingDeliveryNoteFactory => Set<RaisingDeliveryNoteFactory>();
    public DbSet<RaisingDeliveryNotePerFactory> RaisingDeliveryNotePerFactory => Set<RaisingDeliveryNotePerFactory>();
    public DbSet<ItemCostBalance> ItemCostBalance => Set<ItemCostBalance>();
    public DbSet<ItemPurchasePrice> ItemPurchasePrice => Set<ItemPurchasePrice>();
    /// <summary>
    /// The three View_StockBalance_LotMovement sets share a name prefix, but each one has its own
    /// element type.
    /// </summary>
    public DbSet<View_StockBalance_LotMovement_ItemBalanceFlat> View_StockBalance_LotMovement_ItemBalanceFlat => Set<View_StockBalance_LotMovement_ItemBalanceFlat>();
    public DbSet<View_StockBalance_LotMovement_MaterialWithNoLot> View_StockBalance_LotMovement_MaterialWithNoLot => Set<View_StockBalance_LotMovement_MaterialWithNoLot>();
    public DbSet<View_StockBalance_LotMovement_ProcessingQuantityByLot> View_StockBalance_LotMovement_ProcessingQuantityByLot => Set<View_StockBalance_LotMovement_ProcessingQuantityByLot>();
}
