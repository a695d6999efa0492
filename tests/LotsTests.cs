/*
 * Runs ILotRepository against seeded rows, with each test opening its own DI scope from the shared
 * fixture, resolving the context and repository there and calling Create for rows no other test
 * uses. Results are checked against numbers traced from the seed: 1000 given as 600 cotton and 400
 * poly, at prices 2 and 3. The production tests post 900 of output through InvoicesTests.Produce
 * before reading the reports.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using DomainServices.Interface.Spinning;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Tests.Support;
using Xunit;
using static Tests.LotsData;

namespace Tests;

/// <summary>
/// Production lots through ILotRepository as the start registers it, on PostgreSQL.
/// </summary>
public class LotsTests : IClassFixture<DbFixture>
{
    /// <summary>
    /// One fixture instance is shared by every test in this class.
    /// </summary>
    private readonly DbFixture _fx;
    public LotsTests(DbFixture fx) => _fx = fx;

    [Fact]
    public async Task A_lot_is_numbered_loaded_with_its_details_and_listed_for_invoices_while_open()
    {
        // Disposing the scope at the end of the test releases the context and repository resolved
        // from it.
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var repo = scope.ServiceProvider.GetRequiredService<ILotRepository>();
        var d = await Create(db);

        // The seeded lot took the highest number, so the next number is expected to be one past
        // it.
        Assert.Equal(d.Lot.No + 1, await repo.GetNewNo());
        var loaded = await repo.GetOneLotWithDetailsAsync(d.Lot.ID);
        Assert.Equal((d.Lot.No, d.Raw.ID, 1000m), (loaded.No, loaded.WarehouseID_Input, loaded.Quantity));
        // Ordering by mixing ratio puts Poly (40) before Cotton (60), and the item names are
        // expected to be the items' FullName.
        Assert.Equal(new[] { d.Poly.FullName, d.Cotton.FullName }, loaded.LotItems.OrderBy(x => x.MixingRatio).Select(x => x.ItemName));
        Assert.Equal(new[] { 40m, 60m }, loaded.Lot_MixingRatio.Select(x => x.Percent).OrderBy(x => x));
        Assert.Contains(await repo.GetIDsList(), x => x.ID == d.Lot.ID && x.No == d.Lot.No);
        // The invoice list gives the lot number as a string.
        Assert.Contains(await repo.GetLotIdListForInvoice(), x => x.LotID == d.Lot.ID && x.LotNo == d.Lot.No.ToString());

        // Closing the tracked lot and saving it must drop the lot from the invoice list, which
        // only offers open lots.
        d.Lot.IsClosed = true;
        await db.SaveChangesAsync();
        Assert.DoesNotContain(await repo.GetLotIdListForInvoice(), x => x.LotID == d.Lot.ID);
    }

    [Fact]
    public async Task Checks_before_production_give_each_items_mix_and_report_a_short_production()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var repo = scope.ServiceProvider.GetRequiredService<ILotRepository>();
        var d = await Create(db);
        // A result row of 500 Yarn is recorded for the lot.
        db.Add(new ManufacturingItemResult { HeaderID = d.Lot.ID, ItemID = d.Yarn.ID, Quantity = 500 });
        await db.SaveChangesAsync();

        // Each item comes back with its recipe broken down by category, so Yarn shows cotton at 60
        // and OtherYarn at 50.
        var mixes = await repo.CheckManufacturingItems(new List<Guid> { d.Yarn.ID, d.OtherYarn.ID });
        var yarn = mixes.Single(x => x.ItemName == d.Yarn.FullName);
        Assert.Equal(60, yarn.Detials.Single(x => x.ItemCategoryID == d.CottonCategory.ID).Percent);
        Assert.Equal(50, mixes.Single(x => x.ItemName == d.OtherYarn.FullName).Detials.Single(x => x.ItemCategoryID == d.CottonCategory.ID).Percent);

        var request = new List<ManufacturingItemInputIDsDto> { new() { ItemID = d.Yarn.ID, TotalQuantity = 600 }, new() { ItemID = d.Poly.ID, TotalQuantity = 1 } };
        // Asking for 600 Yarn against a result of 500 reports one entry, while Poly, which has no
        // result row, is not reported.
        Assert.Single(await repo.CheckQuantityManufacturingItemsInputLotID(d.Lot.ID, request));
        request[0].TotalQuantity = 500;
        // At exactly 500 nothing is reported, so a request equal to the result passes.
        Assert.Empty(await repo.CheckQuantityManufacturingItemsInputLotID(d.Lot.ID, request));
    }

    [Fact]
    public async Task The_lot_print_report_names_the_warehouses_and_gives_percents_as_fractions()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var repo = scope.ServiceProvider.GetRequiredService<ILotRepository>();
        var d = await Create(db);

        // An existing lot gives exactly one report row; an unknown ID below gives an empty list
        // rather than an error.
        var report = Assert.Single(await repo.GetDetailsReportAsync(d.Lot.ID));

        Assert.Equal((d.Raw.Name, d.Ready.Name, d.Pack.Name), (report.Warehouse_InputName, report.Warehouse_OutputName, report.Warehouse_PackingMaterialsName));
        // Percents stored as whole numbers come back divided by 100: 5 becomes 0.05, and 60 and 40
        // become 0.6 and 0.4.
        Assert.Equal(0.05m, report.ExpectedPerishedPercent);
        Assert.Equal(0.6m, report.LotItems.Single(x => x.ItemName == d.Cotton.FullName).MixingRatio);
        Assert.Equal(new[] { 0.4m, 0.6m }, report.Lot_MixingRatio.Select(x => x.Percent).OrderBy(x => x));
        Assert.Empty(await repo.GetDetailsReportAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task Lot_details_weigh_the_raw_items_given_to_production_against_what_was_produced()
    {
        using var scope = _fx.CreateScope();
        var sp = scope.ServiceProvider;
        var db = sp.GetRequiredService<AppDbContext>();
        var repo = sp.GetRequiredService<ILotRepository>();
        var d = await Create(db);
        var setting = await db.Setting.FirstAsync();
        // These setting edits are only tracked on this context until a later save writes them.
        setting.ProductionLineWarehouseID = d.Raw.ID;
        setting.PerishedWarehouseID = d.Perished.ID;
        db.Add(new ManufacturingItemResult { HeaderID = d.Lot.ID, ItemID = d.Yarn.ID, Quantity = 1000 });
        await InvoicesTests.Produce(sp, d, 900);

        var report = await repo.LotDetailsReport(d.Lot.ID);

        // The given quantities are the lot's required 600 and 400.
        Assert.Equal(new[] { 400m, 600m }, report.LotItems.Select(x => x.Quantity).OrderBy(x => x));
        Assert.Equal(900, report.ManufacturingItemResults.Single().Quantity);
        // Waste per raw item: given minus produced × its ratio (600 − 540, 400 − 360).
        Assert.Equal(new[] { 40m, 60m }, report.Pershied.Select(x => x.Quantity).OrderBy(x => x));
        // 1000 given minus 900 produced leaves 100 lost, which is 100 / 1000 = 0.1 of the input.
        Assert.Equal((0.1m, 100m), (report.FinalResult[1].Percent, report.FinalResult[1].Quantity));
        // An unknown lot gives null here, not an empty report.
        Assert.Null(await repo.LotDetailsReport(Guid.NewGuid()));
    }

    [Fact]
    public async Task Perished_lots_weigh_each_raw_item_given_against_its_share_of_production_and_the_settled_waste()
    {
        using var scope = _fx.CreateScope();
        var sp = scope.ServiceProvider;
        var db = sp.GetRequiredService<AppDbContext>();
        var repo = sp.GetRequiredService<ILotRepository>();
        var d = await Create(db);
        // Only cotton gets an expected waste of 5 %, which the save below stores together with the
        // scrap item.
        d.Lot.LotItems.Single(x => x.ItemID == d.Cotton.ID).PershiedPercent = 5;
        // The scrap item is numbered just past OtherYarn and typed as perished, so it can be
        // posted as settled waste.
        var scrap = new Item { No = d.OtherYarn.No + 1, Name = "Scrap", Type = ItemType.Perished, Category = new ItemCategory { Name = "Scrap " + d.Lot.No, Type = ItemType.Perished } };
        db.Add(scrap);
        await db.SaveChangesAsync();
        await InvoicesTests.Produce(sp, d, 900);
        var settlement = sp.GetRequiredService<IPershiedSettlementInvoiceRepository>();
        // The settlement takes 30 cotton out of the raw warehouse and books 30 scrap into the
        // perished warehouse.
        await settlement.AddAsync(new PershiedSettlementInvoice { No = await settlement.GetNewNo(), LotID = d.Lot.ID, Date = DateTime.Today, RawWarehouseID = d.Raw.ID, PershiedWarehouseID = d.Perished.ID,
            RawMaterials = new List<PershiedRawMaterials> { new() { ItemID = d.Cotton.ID, Quantity = 30 } },
            PershiedMaterials = new List<PershiedMaterials> { new() { ItemID = scrap.ID, Quantity = 30 } } });

        var rows = await repo.GetLotsPershied(new LotsPershiedDTOFilter { FromDate = DateTime.Today, ToDate = DateTime.Today, LotId = d.Lot.ID });

        var cotton = rows.Single(x => x.ItemName == d.Cotton.Name);
        var poly = rows.Single(x => x.ItemName == d.Poly.Name);
        // Rows are matched by the item's Name, not its FullName, and the mixing ratio is shown as
        // the text "60/40".
        Assert.Equal((d.Lot.No, d.CottonCategory.Name, "60/40", 0.05m), (cotton.LotNo.Value, cotton.CategoryName, cotton.MixingRatio, cotton.ExpectedPerishedPercent.Value));
        // Cotton: 600 given, 540 of the 900 produced (60 %), 60 lost, 30 expected (5 %), 30 settled; the excess 30 at price 2.
        Assert.Equal((600m, 540m, 60m, 0.1m, 30m, 30m, 60m), (cotton.TotalInputs.Value, cotton.ActualProductionQuantity.Value, cotton.ActualPershiedQuantity.Value,
            cotton.ActualPershiedPercent.Value, cotton.ExpectedPerishedweight.Value, cotton.ActualPershiedIput.Value, cotton.Amount_loss_excess_in_Pershied.Value));
        // Poly has no expected waste and nothing settled, so all 40 lost count as excess: 40 ×
        // price 3 = 120.
        Assert.Equal((400m, 360m, 40m, 0m, 120m, 0.4m), (poly.TotalInputs.Value, poly.ActualProductionQuantity.Value, poly.ActualPershiedQuantity.Value,
            poly.ActualPershiedIput.Value, poly.Amount_loss_excess_in_Pershied.Value, poly.PershiedPercent.Value));
        // The mix: 100 of 1000 lost, 30 booked as perished.
        Assert.Equal((0.1m, 30m, 0.03m), (poly.ActualPershiedPercent_Mixed.Value, poly.ExistingPerished.Value, poly.InputMixedPershiedPercent.Value));
        // A range ending yesterday leaves out today's lot.
        Assert.Empty(await repo.GetLotsPershied(new LotsPershiedDTOFilter { ToDate = DateTime.Today.AddDays(-1), LotId = d.Lot.ID }));
        // With only a start date and no lot ID, today's lot is still listed among the others.
        Assert.Contains(await repo.GetLotsPershied(new LotsPershiedDTOFilter { FromDate = DateTime.Today }), x => x.LotID == d.Lot.ID);
    }
}
