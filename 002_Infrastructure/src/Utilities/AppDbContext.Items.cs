using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Utilities;

// Sets read only by the foreign parts of ItemRepository and ItemStockRepository. Their element
// types are [NotMapped] and stay out of the model: this product's database has no such tables or
// views.
public partial class AppDbContext
{
    public DbSet<StoreInventory> StoreInventory => Set<StoreInventory>();
    public DbSet<LotInventory> LotInventories => Set<LotInventory>();
    public DbSet<StockAdjustment> StockAdjustments => Set<StockAdjustment>();
    public DbSet<StockOptimization> stockOptimizations => Set<StockOptimization>();
    public DbSet<Permission_S> Permissions_S => Set<Permission_S>();
    public DbSet<RequestListForManfucturingOrder> RequestListForManfucturingOrders => Set<RequestListForManfucturingOrder>();
    public DbSet<StockRecord> StockRecord => Set<StockRecord>();
    public DbSet<ItemUnit> ItemUnit => Set<ItemUnit>();
    public DbSet<AccTreeView> AccTreeView => Set<AccTreeView>();
    public DbSet<ItemQuality> ItemQuality => Set<ItemQuality>();
    public DbSet<ItemQuantity> ItemQuantity => Set<ItemQuantity>();
    public DbSet<ItemField> ItemField => Set<ItemField>();
    public DbSet<ItemExport> ItemExport => Set<ItemExport>();
    public DbSet<ItemFiles> ItemFiles => Set<ItemFiles>();
    public DbSet<ItemPurchaseRequest> ItemPurchaseRequest => Set<ItemPurchaseRequest>();
    public DbSet<ItemBarCodes> ItemBarCodes => Set<ItemBarCodes>();
    public DbSet<ExchangeCurrency> ExchangeCurrency => Set<ExchangeCurrency>();
    public DbSet<ReorderItem> ReorderItem => Set<ReorderItem>();
    public DbSet<VItemStock> VItemStock => Set<VItemStock>();
    public DbSet<VItemStockMovementRatio> VItemStockMovementRatio => Set<VItemStockMovementRatio>();
    public DbSet<VUserTransactionDetail> VUserTransactionDetail => Set<VUserTransactionDetail>();
    public DbSet<Mixings_ItemMixingRatio> Mixings_ItemMixingRatio => Set<Mixings_ItemMixingRatio>();

    /// <summary>
    /// Quantities of one item moved under each lot's number (the operating number) within the
    /// dates: entries from input invoices, sales returns and transfers in; exits from other output
    /// invoices, returns to vendors and transfers out. RemainQuantity is entered minus exited.
    /// </summary>
    public async Task<List<AllocationRawItemsToLotsDTO>> AllocationRawItemsToLotsDTO(AllocationRawItemsToLotsFilter filter)
    {
        var from = filter.FromDate.Date;
        var to = filter.ToDate.Date.AddDays(1);
        // The invoice and transfer rows of the item movements (SortID 1 to 4).
        var moves = Infrastructure.Implementation.ItemRepository.ItemMovements(this)
            .Where(x => x.SortID <= 4 && x.MovementDate >= from && x.MovementDate < to && x.ItemID == filter.ItemID && x.LotNO != null);

        return await moves.GroupBy(x => new { x.ItemID, OperatingNO = x.LotNO })
            .Select(g => new { g.Key.ItemID, g.Key.OperatingNO, Enter = g.Sum(x => x.EnterQuantity ?? 0), Exit = g.Sum(x => x.ExitQuantity ?? 0) })
            .Join(Lot, m => (long)m.OperatingNO, lot => lot.No, (m, lot) => new { m, lot })
            .Join(Item, x => x.m.ItemID, item => item.ID, (x, item) => new AllocationRawItemsToLotsDTO
            {
                CategoryName = item.Category.Name,
                ItemID = item.ID,
                ItemNo = item.No,
                ItemName = item.Name,
                LotID = x.lot.ID,
                LotNo = x.lot.No,
                EnterQuantity = x.m.Enter,
                ExitQuantity = x.m.Exit,
                RemainQuantity = x.m.Enter - x.m.Exit
            }).OrderBy(x => x.LotNo).ToListAsync();
    }
}
