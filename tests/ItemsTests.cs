/*
 * Tests for categories, the item catalogue, item stock and the daily statements, run through
 * repositories taken from the fixture. Every test builds its own world of one category, two items
 * and two warehouses, made unique by the shared counter _no, so they can share one database
 * without colliding. Documents are saved without posting, so movement reports see them while
 * ItemStock rows change only through explicit UpdateStock calls. MakeMovements lays down a fixed
 * history that several report tests read. SetWarehouses rewrites the warehouse roles in the first
 * Setting row, which the warehouse-type checks and some reports depend on.
 */
using DomainServices.Dto;
using DomainServices.Dto.SparePart;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using DomainServices.Interface.Spinning;
using Infrastructure.Utilities;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Security.Claims;
using Tests.Support;
using Xunit;

namespace Tests;

/// <summary>
/// Items, categories and item stock, through the start's services on PostgreSQL. Each
/// test makes its own category, items and warehouses, so the tests share one database.
/// </summary>
public class ItemsTests : IClassFixture<DbFixture>
{
    /// <summary>
    /// The fixture is shared by every test in the class; it also supplies scopes and services.
    /// </summary>
    private readonly DbFixture _fx;
    public ItemsTests(DbFixture fx) => _fx = fx;

    /// <summary>
    /// Four days separate each date, so a Day2..Day3 filter leaves the Day1 purchase as opening
    /// balance.
    /// </summary>
    private static readonly DateTime Day1 = new(2026, 3, 1, 9, 0, 0), Day2 = new(2026, 3, 5, 10, 0, 0), Day3 = new(2026, 3, 9, 11, 0, 0);
    /// <summary>
    /// Static and raised with Interlocked.Increment, so every world, document and category draws a
    /// number no other one has used.
    /// </summary>
    private static long _no = 100;

    /// <summary>Two raw items A and B in a fresh category, and warehouses W1 and W2.</summary>
    private sealed record World(ItemCategory Cat, Item A, Item B, Warehouse W1, Warehouse W2, Guid CurrencyID);

    /// <summary>
    /// Items are numbered by category: for category 101 they get 101001 and 101002, the form the
    /// renumbering test expects back.
    /// </summary>
    private async Task<World> MakeWorld(ItemType type = ItemType.RawMaterials, int minimumOrder = 0)
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var no = Interlocked.Increment(ref _no);
        var cat = new ItemCategory { Name = "Cat" + no, No = no, Level = 0, Type = type, MinimumOrder = minimumOrder };
        var a = new Item { Name = "Cotton" + no, No = no * 1000 + 1, Category = cat, Type = type };
        var b = new Item { Name = "Polyester" + no, No = no * 1000 + 2, Category = cat, Type = type };
        var w1 = new Warehouse { Name = "W1-" + no };
        var w2 = new Warehouse { Name = "W2-" + no };
        db.AddRange(cat, a, b, w1, w2);
        await db.SaveChangesAsync();
        // The currency is the first one found in the database; the tests only need a valid ID.
        return new World(cat, a, b, w1, w2, (await db.Currency.FirstAsync()).ID);
    }

    /// <summary>
    /// Each call uses its own scope and context, so entities saved here are not tracked by any
    /// later read.
    /// </summary>
    private async Task Save(params object[] entities)
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        db.AddRange(entities);
        await db.SaveChangesAsync();
    }

    /// <summary>
    /// Count equals quantity and Total is quantity × price, so (A, 10, 5) is worth 50. A null opNo
    /// gives a line with no lot.
    /// </summary>
    private static MainInvoice_InPut Input(World w, Guid warehouse, DateTime date, MainInvoiceType_Input type, params (Item item, decimal qty, decimal price, long? opNo)[] lines) => new()
    {
        No = Interlocked.Increment(ref _no), Date = date, Type = type, WarehouseID = warehouse, CurrencyID = w.CurrencyID, CurrencyEqual = 1, ExchangeRate = 1,
        Lines = lines.Select(l => new MainInvoiceLine_InPut { ItemID = l.item.ID, Quantity = l.qty, Count = l.qty, Price = l.price, PriceAfterDiscount = l.price, Total = l.qty * l.price, OperatingNO = l.opNo }).ToList()
    };

    /// <summary>
    /// Output lines carry no price, so these documents affect quantities only.
    /// </summary>
    private static MainInvoice_Output Output(World w, Guid warehouse, DateTime date, MainInvoiceType_Output type, params (Item item, decimal qty, long opNo)[] lines) => new()
    {
        No = Interlocked.Increment(ref _no), Date = date, Type = type, WarehouseID = warehouse, CurrencyID = w.CurrencyID, CurrencyEqual = 1, ExchangeRate = 1,
        Lines = lines.Select(l => new MainInvoiceLine_OutPut { ItemID = l.item.ID, Quantity = l.qty, Count = l.qty, OperatingNO = l.opNo }).ToList()
    };

    /// <summary>
    /// Transfers always go from W1 to W2.
    /// </summary>
    private static Transparent_invoice Transfer(World w, DateTime date, Item item, decimal qty, long opNo) => new()
    {
        No = Interlocked.Increment(ref _no), Date = date, WarehouseFromID = w.W1.ID, WarehouseToID = w.W2.ID, CurrencyID = w.CurrencyID, CurrencyEqual = 1,
        Lines = new List<Transparent_invoiceLine> { new() { ItemID = item.ID, Quantity = qty, Count = qty, OperatingNO = opNo } }
    };

    /// <summary>A: 10 in on day 1, 3 out on day 2, 2 moved W1→W2 on day 3. B: 4 in on day 1.</summary>
    private async Task<World> MakeMovements()
    {
        var w = await MakeWorld();
        // A: 10 in, 3 out and 2 moved to W2 leaves 5 in W1 and 2 in W2; all of it is under
        // operating number 7.
        await Save(Input(w, w.W1.ID, Day1, MainInvoiceType_Input.Purchases, (w.A, 10, 5, 7), (w.B, 4, 2, 7)),
                   Output(w, w.W1.ID, Day2, MainInvoiceType_Output.Exit, (w.A, 3, 7)),
                   Transfer(w, Day3, w.A, 2, 7));
        return w;
    }

    /// <summary>
    /// All three roles are overwritten on each call, so a null argument clears that role.
    /// </summary>
    private async Task SetWarehouses(Guid? raw, Guid? packing = null, Guid? ready = null)
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var s = await db.Setting.FirstAsync();
        s.RawMaterialsWarehouseID = raw; s.PackingWarehouseID = packing; s.ReadyProductWarehouseID = ready;
        await db.SaveChangesAsync();
    }

    private T Repo<T>() where T : notnull => _fx.GetService<T>();

    [Fact]
    public async Task Categories_filter_by_children_and_items_number_children_and_block_deleting_a_used_one()
    {
        var w = await MakeWorld();
        // Being a child makes w.Cat a parent with a child, which the filters and the delete check
        // below depend on.
        var child = new ItemCategory { Name = "Child" + w.Cat.No, No = w.Cat.No * 100 + 1, Level = 1, Type = ItemType.RawMaterials, ParentID = w.Cat.ID };
        await Save(child);
        var repo = Repo<IItemCategoryRepository>();

        // w.Cat has a child, so it is not among the categories without one.
        Assert.DoesNotContain((await repo.GetAsync(ItemCategoryFilter.NotHaveChild)), c => c.ID == w.Cat.ID);
        Assert.Contains((await repo.GetAsync(ItemCategoryFilter.NotHaveItem)), c => c.ID == child.ID);
        Assert.DoesNotContain((await repo.GetAsync(ItemCategoryFilter.Parent)), c => c.ID == child.ID);
        // The next number under w.Cat follows its highest child: child.No + 1.
        Assert.Equal(child.No + 1, await repo.GetNo(w.Cat.ID));
        // w.Cat has items and a child, so it may not be deleted; the child has neither.
        Assert.False(await repo.CheckDeleteAbleAsync(w.Cat.ID));
        Assert.True(await repo.CheckDeleteAbleAsync(child.ID));
        var found = Assert.Single(await repo.ItemCategorySearchList(child.Name, 1, ItemType.RawMaterials, ItemCategoryFilter.None));
        // TypeName is the label for the raw-material type.
        Assert.Equal("مواد خام", found.TypeName);
    }

    [Fact]
    public async Task Item_catalogue_lists_the_tree_numbers_the_next_item_and_renumbers_items_under_their_category()
    {
        var w = await MakeWorld();
        var repo = Repo<IItemRepository>();

        var tree = await repo.GetItemTree();
        // Items appear in the tree under their category with Typetree "1"; categories have "0".
        Assert.Contains(tree, t => t.ID == w.A.ID && t.ParentId == w.Cat.ID && t.Typetree == "1" && t.TypeName == "مواد خام");
        Assert.Contains(tree, t => t.ID == w.Cat.ID && t.Typetree == "0");
        // The next item number follows B, the highest in the category.
        Assert.Equal(w.B.No + 1, await repo.GetNo(w.Cat.ID));
        Assert.Equal(2, (await repo.GetItemListByCategory(w.Cat.ID)).Count);
        await Save(new ItemManufacturingDetails { ItemID = w.A.ID, ItemCategoryID = w.Cat.ID, Percent = 60 });
        var one = await repo.GetOneItemWithDetailsAsync(w.A.ID);
        Assert.Equal((w.A.Name, w.Cat.Name, 60m, w.Cat.Name), (one.Name, one.CategoryName, Assert.Single(one.ItemManufacturingDetails).Percent, one.ItemManufacturingDetails.Single().ItemCategoryName));
        // An unknown ID gives null rather than an exception.
        Assert.Null(await repo.GetOneItemWithDetailsAsync(Guid.NewGuid()));

        await repo.RenumberForAllCategory();
        using var scope = _fx.CreateScope();
        var numbers = await scope.ServiceProvider.GetRequiredService<AppDbContext>().Item.Where(x => x.CategoryID == w.Cat.ID).OrderBy(x => x.No).Select(x => x.No).ToListAsync();
        // Renumbering writes the category number followed by a three-digit sequence.
        Assert.Equal(new[] { long.Parse(w.Cat.No + "001"), long.Parse(w.Cat.No + "002") }, numbers);
    }

    [Fact]
    public async Task Pickers_show_stock_and_average_price_and_can_hide_items_without_balance()
    {
        var w = await MakeWorld();
        // Two purchase lines for A, 10 at 5 and 30 at 7, set its average price. The stock quantity
        // itself comes from the posting on the next line.
        await Save(Input(w, w.W1.ID, Day1, MainInvoiceType_Input.Purchases, (w.A, 10, 5, 0), (w.A, 30, 7, 0)));
        await Repo<IItemStockRepository>().UpdateStockStandard(w.W1.ID, w.A.ID, 0, 40, 40, false);
        var repo = Repo<IItemRepository>();

        // With false, B is listed too, although it has no stock.
        var all = await repo.ItemSearchList("", new List<ItemType> { ItemType.RawMaterials }, null, w.W1.ID, w.Cat.ID, false);
        Assert.Equal(2, all.Count);
        // With true, only items holding a balance in W1 are returned.
        var withBalance = Assert.Single(await repo.ItemSearchList(w.A.Name, new List<ItemType> { ItemType.RawMaterials }, null, w.W1.ID, w.Cat.ID, true));
        Assert.Equal(40, withBalance.Count);
        Assert.Equal(6.5m, withBalance.LastPurchasePrice); // (50 + 210) / 40

        var inLot = Assert.Single(await repo.ItemSearchListInLotIntem(w.W1.ID, w.A.Name, new List<ItemType> { ItemType.RawMaterials }, true));
        Assert.Equal(40, inLot.Count);

        var data = await repo.GetItemsData(new List<Guid> { w.A.ID, w.B.ID });
        Assert.Equal(6.5m, data.Single(x => x.ItemID == w.A.ID).Price);
        // B was never bought, so its price is 0.
        Assert.Equal(0, data.Single(x => x.ItemID == w.B.ID).Price);
        Assert.Equal(6.5m, (await Repo<IItemStockRepository>().GetItemStockCountAndPrice(w.W1.ID, w.A.ID)).LastPrices);
    }

    [Fact]
    public async Task Statement_runs_the_balance_on_from_the_opening_balance()
    {
        var w = await MakeMovements();
        // Only Day2 and Day3 fall in the range; Day1's purchase becomes the opening balance.
        var rows = await Repo<IItemRepository>().GetItemStatment(new ItemStatmentFilter { ItemID = w.A.ID, WarehouseID = w.W1.ID, FromDate = Day2, ToDate = Day3 });

        // Opening 10 (day 1), then 3 out and 2 transferred out.
        Assert.Equal(new decimal[] { 7, 5 }, rows.Select(x => x.Balance));
        Assert.Equal(new[] { "إذن صرف", "تحويل مخزني" }, rows.Select(x => x.InvoiceTypeName));
        // Each row names the screen of its document type, so the row can open its source document.
        Assert.Equal(new[] { ScreenType.frm_ExitInvoiceSpinning, ScreenType.frm_TransparentInvoice }, rows.Select(x => x.Type));
    }

    [Fact]
    public async Task Balance_by_lot_nets_entries_exits_and_transfers_per_warehouse()
    {
        var w = await MakeMovements();
        var repo = Repo<IItemRepository>();

        // The W1 balance nets entries, exits and transfers out.
        var w1 = await repo.GetItemBalanceByLot(false, w.W1.ID).Where(x => x.ItemID == w.A.ID).ToListAsync();
        Assert.Equal(5, Assert.Single(w1).Balance); // 10 - 3 - 2
        var w2 = await repo.GetItemBalanceByLot(false, w.W2.ID).Where(x => x.ItemID == w.A.ID).ToListAsync();
        // W2 holds only the 2 transferred in.
        Assert.Equal(2, Assert.Single(w2).Balance);
        var byCategory = await repo.GetItemBalanceByLot(true, w.W1.ID, true).Where(x => x.ItemCategoryID == w.Cat.ID).ToListAsync();
        // Grouped by category, W1's entries are A's 10 plus B's 4.
        Assert.Equal(14, Assert.Single(byCategory).EnterCount);
    }

    [Fact]
    public async Task Items_must_fit_the_warehouse_type()
    {
        var w = await MakeWorld();
        var ready = new Item { Name = "Yarn" + w.Cat.No, No = w.Cat.No * 1000 + 9, CategoryID = w.Cat.ID, Type = ItemType.ReadyMadeMaterials };
        await Save(ready);
        // W1 becomes the raw-material warehouse; W2 has no role.
        await SetWarehouses(w.W1.ID);
        var repo = Repo<IItemRepository>();

        // Both raw items fit the raw warehouse.
        Assert.True((await repo.CompareItemAndWarehouseType(new CompareItemAndWarehouseType_Budy { WarehouseID = w.W1.ID, ItemIdList = new List<Guid> { w.A.ID, w.B.ID } })).Check);
        var refused = await repo.CompareItemAndWarehouseType(new CompareItemAndWarehouseType_Budy { WarehouseID = w.W1.ID, ItemIdList = new List<Guid> { w.A.ID, ready.ID } });
        Assert.False(refused.Check);
        // The refusal message names the misfit item as number, " - ", name.
        Assert.Equal(ready.No + " - " + ready.Name, refused.msg);
        // W2 has no role, so even a raw item is refused there.
        Assert.False((await repo.CompareItemAndWarehouseType(new CompareItemAndWarehouseType_Budy { WarehouseID = w.W2.ID, ItemIdList = new List<Guid> { w.A.ID } })).Check);
    }

    [Fact]
    public async Task Raw_items_are_allocated_to_the_lots_of_their_operating_numbers()
    {
        var w = await MakeMovements();
        // The lot number is derived from the category number, so it differs in each run and does
        // not meet the operating number 7 of the other movements.
        var lot = new Lot { No = 7000 + w.Cat.No, WarehouseID_Input = w.W1.ID, WarehouseID_Output = w.W1.ID, WarehouseID_PackingMaterials = w.W1.ID };
        await Save(lot, Input(w, w.W1.ID, Day1, MainInvoiceType_Input.Purchases, (w.A, 6, 5, lot.No)), Output(w, w.W1.ID, Day2, MainInvoiceType_Output.Exit, (w.A, 4, lot.No)));

        var row = Assert.Single(await Repo<IItemRepository>().AllocationRawItemsToLots(new AllocationRawItemsToLotsFilter { ItemID = w.A.ID, FromDate = Day1, ToDate = Day3 }), x => x.LotID == lot.ID);
        // For this lot: 6 entered, 4 left and 2 remain.
        Assert.Equal((6m, 4m, 2m), (row.EnterQuantity, row.ExitQuantity, row.RemainQuantity));
    }

    [Fact]
    public async Task Posting_stock_adds_and_subtracts_per_operating_number_and_refuses_negative_stock()
    {
        var w = await MakeWorld();
        var repo = Repo<IItemStockRepository>();
        await repo.UpdateStockStandard(w.W1.ID, w.A.ID, 5, 10, 2, false);
        await repo.UpdateStockTransparent(w.W1.ID, w.A.ID, 5, 4, 1, true);
        await repo.UpdateStockManufacturing(w.W1.ID, w.A.ID, 5, 3, 1, 0, false);

        Assert.Equal(8, await repo.GetItemStockCount(w.W1.ID, w.A.ID)); // 10 - 4 + 3 - 1, one row
        using (var scope = _fx.CreateScope())
            Assert.Equal(5, (await scope.ServiceProvider.GetRequiredService<AppDbContext>().ItemStock.SingleAsync(x => x.ItemID == w.A.ID)).OperatingNO);
        // Subtracting 9 from 8 throws, and the count stays at 8.
        await Assert.ThrowsAsync<ApplicationException>(() => repo.UpdateStockStandard(w.W1.ID, w.A.ID, 5, 9, 0, true));
        Assert.Equal(8, await repo.GetItemStockCount(w.W1.ID, w.A.ID));
    }

    [Fact]
    public async Task Output_over_the_stock_is_refused_by_the_pre_save_check()
    {
        var w = await MakeWorld();
        // W1 is the raw warehouse, so W2, where the stock sits, is neither raw nor packing.
        await SetWarehouses(w.W1.ID);
        var repo = Repo<IItemStockRepository>();
        // A and B each get 5 in W2 under operating number 3.
        await repo.UpdateStockStandard(w.W2.ID, w.A.ID, 3, 5, 5, false);
        await repo.UpdateStockStandard(w.W2.ID, w.B.ID, 3, 5, 5, false);
        var outInvoice = Output(w, w.W2.ID, Day1, MainInvoiceType_Output.Sales, (w.A, 4, 3));
        // Saved but not posted, so the stock of A stays at 5.
        await Save(outInvoice);

        var lines = new List<CheckMainInvoiceInput> { new() { ItemID = w.A.ID, Count = 6, OperatingNO = 3 }, new() { ItemID = w.B.ID, Count = 6, OperatingNO = 3 } };
        // A: 5 in stock + 4 already on the invoice being edited covers 6; B does not.
        var shortages = await repo.CheckQuantityForExitInvoice(w.W2.ID, CheckMainInvoiceType.Sales, outInvoice.ID, lines);
        Assert.Equal(w.B.No + " - " + w.B.Name, Assert.Single(shortages).ItemMame);
        // Outside the raw and packing warehouses the operating number must match.
        Assert.Equal(2, (await repo.CheckQuantityForExitInvoice(w.W2.ID, CheckMainInvoiceType.Sales, Guid.Empty, new() { new() { ItemID = w.A.ID, Count = 1, OperatingNO = 4 }, new() { ItemID = w.B.ID, Count = 6, OperatingNO = 3 } })).Count);
    }

    [Fact]
    public async Task Posting_stock_raises_the_stock_report_with_category_totals()
    {
        var w = await MakeWorld();
        // The purchase at 5 gives A its price; the stock comes from the posting on the next line.
        await Save(Input(w, w.W1.ID, Day1, MainInvoiceType_Input.Purchases, (w.A, 10, 5, 0)));
        var repo = Repo<IItemStockRepository>();
        await repo.UpdateStockStandard(w.W1.ID, w.A.ID, 0, 10, 2, false);
        await repo.UpdateStockStandard(w.W2.ID, w.B.ID, 0, 3, 1, false);

        var report = await repo.GetItemStock(w.W1.ID, w.Cat.ID, 3, null, null);
        var row = Assert.Single(report.Data);
        // Filtered to W1, only A appears: 10 units at 5, worth 50.
        Assert.Equal((w.A.ID, 10m, 5m, 50m), (row.ItemID, row.TotalQuantity, row.Price, row.TotalAmount));
        await repo.UpdateStockStandard(w.W1.ID, w.B.ID, 0, 4, 1, false);
        report = await repo.GetItemStock(null, w.Cat.ID, 3, null, null);
        var group = Assert.Single(report.Grouping);
        // With no warehouse filter, the category totals 10 + 3 + 4 = 17.
        Assert.Equal((17m, "مواد خام"), (group.TotalQuantity, group.TypeName));
    }

    [Fact]
    public async Task Categories_under_their_minimum_show_a_negative_difference()
    {
        var w = await MakeWorld(minimumOrder: 50);
        var repo = Repo<IItemStockRepository>();
        await repo.UpdateStockStandard(w.W1.ID, w.A.ID, 0, 20, 0, false);
        await repo.UpdateStockStandard(w.W1.ID, w.B.ID, 0, 10, 0, false);
        await repo.UpdateStockStandard(w.W2.ID, w.B.ID, 0, 100, 0, false);

        var row = Assert.Single(await repo.ItemAtMinimum(new ItemAtMinimumFilter { WarehouseID = w.W1.ID, CategoryID = w.Cat.ID }));
        // Only W1 counts: 20 + 10 = 30 against a minimum of 50 leaves a difference of −20. W2's
        // 100 is outside the filter.
        Assert.Equal((30m, 50, -20m), (row.Count, row.MinimumOrder, row.Diff));
    }

    [Fact]
    public async Task Expiry_report_lists_the_item_stock_of_a_warehouse()
    {
        var w = await MakeWorld();
        var repo = Repo<IItemStockRepository>();
        await repo.UpdateStockStandard(w.W1.ID, w.A.ID, 0, 20, 0, false);
        await repo.UpdateStockStandard(w.W2.ID, w.B.ID, 0, 10, 0, false);

        var row = Assert.Single(await repo.GetExpireDateReport(new ExpireDateFilter { WarehouseID = w.W1.ID, CategoryID = w.Cat.ID }));
        // Only A is in W1, with 20, and it is flagged as expired.
        Assert.Equal((w.A.ID, 20m, true), (row.ID, row.Count, row.IsExpired));
        // Asking for items that are not expired leaves nothing.
        Assert.Empty(await repo.GetExpireDateReport(new ExpireDateFilter { WarehouseID = w.W1.ID, CategoryID = w.Cat.ID, ExpireStatusFilter = false }));
    }

    [Fact]
    public async Task Ready_product_stock_is_grouped_by_category_with_subtotals()
    {
        var w = await MakeWorld(ItemType.ReadyMadeMaterials);
        // W1 becomes the ready-product warehouse, with the raw and packing roles cleared.
        await SetWarehouses(null, null, w.W1.ID);
        var repo = Repo<IItemStockRepository>();
        await repo.UpdateStockStandard(w.W1.ID, w.A.ID, 0, 40, 0, false);
        await repo.UpdateStockStandard(w.W1.ID, w.B.ID, 0, 60, 0, false);
        await repo.UpdateStockStandard(w.W2.ID, w.B.ID, 0, 5, 0, false);

        var rows = await repo.GetItemStockGrouped();
        // The subcategory total covers W1 only, 40 + 60 = 100; B's 5 in W2 is left out.
        Assert.Equal(100, rows.Single(x => x.SubCategory == w.Cat.Name).Count);
        // The last row is a subtotal row, found by the prefix of its label, and it repeats the
        // 100.
        Assert.StartsWith("إجمالي المجموعة", rows.Last().ParentCategory);
        Assert.Equal(100, rows.Last().Count);
    }

    [Fact]
    public async Task Stock_during_a_period_gives_opening_in_out_and_closing()
    {
        var w = await MakeMovements();
        var report = await Repo<IItemStockRepository>().GetItemStockDuringPeriod(new ItemStockDuringPeriodFilter { WarehouseID = w.W1.ID, ItemCategoryID = w.Cat.ID, FromDate = Day2, ToDate = Day3 });

        var a = report.Data.Single(x => x.ItemID == w.A.ID);
        // Opening 10 from Day1, no entries in the period, 3 + 2 = 5 out, 5 left, worth 5 × 5 = 25
        // at the purchase price.
        Assert.Equal((10m, 0m, 5m, 5m, 25m), (a.OpeningQuantity, a.PeriodIn, a.PeriodOut, a.TotalQuantity, a.TotalAmount));
        Assert.Equal(9, Assert.Single(report.Grouping).TotalQuantity); // A 5 + B 4
    }

    [Fact]
    public async Task Integrity_report_lists_where_registered_stock_and_movements_differ()
    {
        var w = await MakeMovements();
        var repo = Repo<IItemStockRepository>();
        // MakeMovements did not post stock, so W1 is registered with 5, equal to its movements,
        // and W2 with 1, against the 2 it received.
        await repo.UpdateStockStandard(w.W1.ID, w.A.ID, 7, 5, 0, false);
        await repo.UpdateStockStandard(w.W2.ID, w.A.ID, 7, 1, 0, false);

        // MatchStatus 2 asks for the rows that differ, and 1 for the rows that match.
        var rows = (await repo.GetItemStockIntegrityReport(new ItemStockIntegrityFilter { CategoryID = w.Cat.ID, MatchStatus = 2 })).Where(x => x.ItemID == w.A.ID).ToList();
        var row = Assert.Single(rows); // W1 holds 10 - 3 - 2 = 5 as registered; W2 got 2 but registered 1
        Assert.Equal((w.W2.ID, 1m, 2m, -1m), (row.WarehouseID, row.PhysicalStock, row.MovementStock, row.Difference));
        // A purchase line without a lot: its stock is kept under operating number 0 and meets its movement.
        var noLot = Input(w, w.W2.ID, Day1, MainInvoiceType_Input.Purchases, (w.B, 6, 2, null));
        await Save(noLot);
        // Posted through the input invoice repository, which files a line without an operating
        // number under 0.
        await Repo<IMainInvoiceInPutRepository>().UpdateStock(w.W2.ID, noLot.Lines, false);
        var matching = await repo.GetItemStockIntegrityReport(new ItemStockIntegrityFilter { CategoryID = w.Cat.ID, MatchStatus = 1, GroupByLot = true });
        Assert.Contains(matching, x => x.ItemID == w.A.ID && x.WarehouseID == w.W1.ID && x.OperatingNO == 7);
        Assert.Contains(matching, x => x.ItemID == w.B.ID && x.WarehouseID == w.W2.ID && x.OperatingNO == null && x.PhysicalStock == 6);
    }

    [Fact]
    public async Task Stock_settlement_sets_the_price_of_rows_without_stock_to_zero()
    {
        var w = await MakeWorld();
        // A has no quantity but still carries a cost of 5; B holds 4 at 2.
        await Save(new ItemStock { ItemID = w.A.ID, WarehouseID = w.W1.ID, Quantity = 0, AVGCost = 5, OperatingNO = 7 },
                   new ItemStock { ItemID = w.B.ID, WarehouseID = w.W1.ID, Quantity = 4, AVGCost = 2, OperatingNO = 7 });
        await Repo<IItemStockRepository>().SetItemStockSettlement();

        using var scope = _fx.CreateScope();
        var stock = scope.ServiceProvider.GetRequiredService<AppDbContext>().ItemStock;
        // Only the row without stock has its cost reset, to 0; B keeps 2.
        Assert.Equal((0m, 2m), ((await stock.SingleAsync(x => x.ItemID == w.A.ID)).AVGCost, (await stock.SingleAsync(x => x.ItemID == w.B.ID)).AVGCost));
    }

    [Fact]
    public async Task Forensic_history_runs_the_balance_on_from_an_opening_row_with_the_user_who_saved_each_movement()
    {
        // The user is linked through AspUserID, which the claim below carries.
        var aspUserID = Guid.NewGuid();
        await Save(new User { Name = "Keeper", AspUserID = aspUserID });
        // The audit interceptor records this user on the documents MakeMovements saves.
        Repo<IHttpContextAccessor>().HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, aspUserID.ToString()) }, "test")) };
        var w = await MakeMovements();

        var rows = await Repo<IItemStockRepository>().GetItemStockForensicHistory(w.A.ID, w.W1.ID, 7, Day2);
        // Opening 10 (day 1), then 3 out and 2 transferred out.
        Assert.Equal(new[] { ("Opening", 0m, 10m, "System"), ("Stock out", -3m, 7m, "Keeper"), ("Stock out", -2m, 5m, "Keeper") },
            rows.Select(x => (x.ActionType, x.QuantityChange, x.CurrentStockAfter, x.Username)));
        // With no operating number every lot counts, a line without a lot among them.
        await Save(Input(w, w.W1.ID, Day3.AddDays(1), MainInvoiceType_Input.Purchases, (w.A, 4, 5, null)));
        rows = await Repo<IItemStockRepository>().GetItemStockForensicHistory(w.A.ID, w.W1.ID, null, Day2);
        // Without an operating number the lotless 4 is counted too, so the balance runs on 5 + 4 =
        // 9.
        Assert.Equal(new[] { 10m, 7m, 5m, 9m }, rows.Select(x => x.CurrentStockAfter));
    }

    [Fact]
    public async Task Ready_material_stock_sums_in_and_out_per_warehouse_and_lot()
    {
        var w = await MakeMovements();
        var rows = await Repo<IItemStockRepository>().GetReadyMaterialStock(new ReadyMaterialStockFilter { ItemCategoryID = w.Cat.ID, FromDate = Day1, ToDate = Day3 });

        var a1 = rows.Single(x => x.ItemID == w.A.ID && x.WarehouseID == w.W1.ID);
        // A in W1: 10 in, 3 + 2 = 5 out, 5 left, all under lot 7.
        Assert.Equal((10m, 5m, 5m, 7L), (a1.InQty, a1.OutQty, a1.Balance, a1.OperatingNO));
        // W2's balance of 2 comes from the transfer alone.
        Assert.Equal(2, rows.Single(x => x.ItemID == w.A.ID && x.WarehouseID == w.W2.ID).Balance);
    }

    [Fact]
    public async Task Daily_statement_of_a_date_shows_that_days_movements_and_current_stock()
    {
        var w = await MakeMovements();
        var daily = Repo<IDailySpiningRepository>();

        var rows = (await daily.GetItemStatment(ItemType.RawMaterials, Day2)).Where(x => x.ItemID == w.A.ID || x.ItemID == w.B.ID).ToList();
        var row = Assert.Single(rows);
        // On Day2 only A moved: 3 went out and left 7. B, untouched that day, has no row.
        Assert.Equal((w.A.ID, 3m, 7m, "صادر", ScreenType.frm_ExitInvoiceSpinning), (row.ItemID, row.ExitQuantity!.Value, row.Balance, row.OperationType, row.Type));

        var stock = Repo<IItemStockRepository>();
        await stock.UpdateStockStandard(w.W1.ID, w.A.ID, 0, 30, 3, false);
        await stock.UpdateStockStandard(w.W1.ID, w.B.ID, 0, 10, 1, false);
        // W2 becomes the raw warehouse, and no stock is posted there for this category.
        await SetWarehouses(w.W2.ID);
        var list = (await daily.GetItemStock(ItemType.RawMaterials)).Where(x => x.CategoryID == w.Cat.ID).ToList();
        Assert.Equal(new[] { 30m, 10m }, list.Select(x => x.Quantity));
        // The two posted counts are 3 and 1, so A's share is three times B's, within a rounding
        // tolerance.
        Assert.True(Math.Abs(list[0].CountPercent - 3 * list[1].CountPercent) < 0.05m); // counts 3 and 1 of all raw stock
        // The raw-material stock list does not show the category, whose posted stock sits in W1
        // while W2 is now the raw warehouse.
        Assert.DoesNotContain(await daily.GetItemStockRowMaterial(), x => x.CategoryID == w.Cat.ID);
    }

    [Fact]
    public async Task Daily_spare_part_statement_runs_each_parts_balance_through_the_day()
    {
        Guid partID;
        using (var scope = _fx.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
            var no = Interlocked.Increment(ref _no);
            var cat = new SparePartCategory { Name = "SP" + no, No = no };
            var part = new SparePart { Name = "Bearing" + no, No = no, Category = cat };
            var wh = new Warehouse { Name = "SPW" + no };
            var currency = (await db.Currency.FirstAsync()).ID;
            db.AddRange(cat, part, wh,
                new EntryNote { No = no, Date = Day1, Type = EntryNoteType.EntryNote, Warehouse = wh, CurrencyID = currency, EntryNoteLines = new List<EntryNoteLines> { new() { SparePart = part, Count = 8 } } });
            await db.SaveChangesAsync();
            // A purchase return of 3 on Day2 is an outgoing movement for the part.
            db.Add(new EntryNote { No = no + 1, Date = Day2, Type = EntryNoteType.PurchaseReturn, Warehouse = wh, CurrencyID = currency, EntryNoteLines = new List<EntryNoteLines> { new() { SparePart = part, Count = 3 } } });
            await db.SaveChangesAsync();
            partID = part.ID;
        }

        var row = Assert.Single(await Repo<IDailySpiningRepository>().GetSparePartStatment(Day2), x => x.ItemID == partID);
        // Day2 shows the 3 going out and a balance of 8 − 3 = 5.
        Assert.Equal((3m, 5m, "صادر"), (row.ExitCount!.Value, row.Balance, row.OperationType));
    }
}
