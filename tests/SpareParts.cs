/*
 * Integration tests for the spare-parts module, run against class fixtures. SpData builds fresh
 * master rows for one test, with every name prefixed by a tag and numbers based on a per-test
 * value, so tests sharing a database do not meet. It also offers In and Out line builders, plus
 * Entry and Exit helpers that update stock before saving a note. SparePartsTests use these to
 * check stock counts and average prices, statements, transfers, minimum and expiry reports,
 * integrity repair, consumption reports, catalogue numbering, permissions and the audit log, and
 * settings. SparePartsFifoTests first switch FIFO costing on in the settings row, then check layer
 * pricing, reversal and the rebuild from saved documents.
 */
using System.Security.Claims;
using DomainServices.Dto.SparePart;
using DomainServices.Entities;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using DomainServices.Interface.General;
using DomainServices.Interface.SparePart;
using DomainServices.Interface.Spinning;
using Infrastructure.Utilities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Tests.Support;
using WellaRex.Reports;
using Xunit;

/// <summary>Master data one test makes: two parts in a category, two warehouses, a section,
/// machine, technician, vendor, and the seeded currency.</summary>
public class SpData
{
    /// <summary>
    /// Wh2 is the target for transfers and the warehouse checked for empty stock.
    /// </summary>
    public Warehouse Wh, Wh2;
    public SparePartCategory Cat;
    public SparePart P1, P2;
    public Section Section;
    public Machine Machine;
    public Technician Tech;
    public Vendor Vendor;
    public Currency Currency;

    /// <summary>
    /// tag prefixes every name and barcode. no sets the category number and the part numbers no *
    /// 1000 + 1 and + 2, so no 11 gives parts 11001 and 11002.
    /// </summary>
    public static async Task<SpData> Make(IServiceProvider sp, string tag, long no)
    {
        var db = sp.GetRequiredService<AppDbContext>();
        // Every note built by these helpers uses the first seeded currency.
        var d = new SpData { Currency = await db.Currency.FirstAsync() };
        d.Wh = new Warehouse { Name = tag + " store" };
        d.Wh2 = new Warehouse { Name = tag + " store 2" };
        d.Cat = new SparePartCategory { Name = tag + " category", No = no };
        var unit = new Unit { Name = tag + " pcs", IsSparePart = true };
        // P1 keeps 12 months and P2 keeps 600, so only P1 stock dated more than a year back counts
        // as expired.
        d.P1 = new SparePart { Name = tag + " bearing", No = no * 1000 + 1, Barcode = tag + "-B1", Category = d.Cat, UnitObject = unit, MinimumOrder = 10, ShelfLifeMonths = 12 };
        d.P2 = new SparePart { Name = tag + " belt", No = no * 1000 + 2, Barcode = tag + "-B2", Category = d.Cat, UnitObject = unit, MinimumOrder = 2, ShelfLifeMonths = 600 };
        d.Section = new Section { Name = tag + " spinning hall" };
        d.Machine = new Machine { Name = tag + " ring frame", Section = d.Section };
        d.Tech = new Technician { Name = tag + " Sami" };
        d.Vendor = new Vendor { Name = tag + " supplier", IsVendor = true };
        // The category, unit and section are not added directly; they are saved through the
        // navigations of the parts and the machine.
        db.AddRange(d.Wh, d.Wh2, d.P1, d.P2, d.Machine, d.Tech, d.Vendor);
        await db.SaveChangesAsync();
        return d;
    }

    /// <summary>
    /// Total is count * price and PriceAfterDiscount equals Price. A null production date gives the
    /// stock row no date.
    /// </summary>
    public static EntryNoteLines In(SparePart p, decimal count, decimal price, DateTime? prod = null) =>
        new() { SparePartID = p.ID, Count = count, Price = price, PriceAfterDiscount = price, Total = count * price, ProductionDate = prod };

    /// <summary>Saves an entry note the way the screen does: stock first, then the note.</summary>
    public async Task<EntryNote> Entry(IServiceProvider sp, Warehouse wh, DateTime date, EntryNoteType type, params EntryNoteLines[] lines)
    {
        var repo = sp.GetRequiredService<IEntryNoteRepository>();
        var note = new EntryNote { No = await repo.GetNewNo(type), Date = date, Type = type, WarehouseID = wh.ID, VendorID = Vendor.ID, CurrencyID = Currency.ID, CurrencyEqual = 1, ExchangeRate = 1, EntryNoteLines = lines.ToList() };
        // Stock changes before AddAsync, and the last argument is true only for a purchase return.
        // true subtracts, as Exit and the transfer source show.
        await repo.UpdateStock(wh.ID, lines, type == EntryNoteType.PurchaseReturn);
        Assert.True(await repo.AddAsync(note));
        return note;
    }

    /// <summary>
    /// Every exit line carries the helper's section, machine and technician, which the print,
    /// statement and consumption reports read back. The default price 0 gives an issue at no cost.
    /// </summary>
    public ExitNoteLines Out(SparePart p, decimal count, decimal price = 0, DateTime? prod = null) =>
        new() { SparePartID = p.ID, Count = count, Price = price, Total = count * price, ProductionDate = prod, SectionID = Section.ID, MachineID = Machine.ID, TechnicianID = Tech.ID };

    public async Task<ExitNote> Exit(IServiceProvider sp, Warehouse wh, DateTime date, params ExitNoteLines[] lines)
    {
        var repo = sp.GetRequiredService<IExitNoteRepository>();
        var note = new ExitNote { No = await repo.GetNewNo(), Date = date, WarehouseID = wh.ID, CurrencyID = Currency.ID, CurrencyEqual = 1, ExitNodeLines = lines.ToList() };
        // The counts come off the warehouse (true) before the note is saved.
        await repo.UpdateStock(wh.ID, lines, true);
        Assert.True(await repo.AddAsync(note));
        return note;
    }
}

public class SparePartsTests : IClassFixture<DbFixture>
{
    private readonly DbFixture _fixture;
    public SparePartsTests(DbFixture fixture) => _fixture = fixture;
    /// <summary>
    /// Dates are built from D, so document order is fixed whatever day the tests run.
    /// </summary>
    private static readonly DateTime D = new(2026, 3, 1);

    [Fact]
    public async Task Entry_note_raises_stock_and_the_stock_list_shows_both_parts_with_average_price()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "EN", 11);
        // P1 gets 4 at 10 here and 6 at 15 in the next note, while P2 gets 5 at 3.
        var first = await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 4, 10), SpData.In(d.P2, 5, 3));
        var second = await d.Entry(sp, d.Wh, D.AddDays(2), EntryNoteType.EntryNote, SpData.In(d.P1, 6, 15));

        var stock = sp.GetRequiredService<ISparePartStockRepository>();
        var list = await stock.GetSparePartItemStock(d.Wh.ID, d.Cat.ID, "", (int)DataStatusFilter.All);
        // P1 holds 4 + 6 = 10, valued 40 + 90 = 130, for an average of 130 / 10 = 13. P2 holds 5
        // at 3, so 15.
        Assert.Equal(new[] { (d.P1.ID, 10m, 13m, 130m), (d.P2.ID, 5m, 3m, 15m) },
            list.Select(x => (x.SparePartID, x.TotalCount, x.Price.Value, x.TotalAmount.Value)));
        // Wh2 received nothing, so the Credit filter returns no rows for it.
        Assert.Empty(await stock.GetSparePartItemStock(d.Wh2.ID, d.Cat.ID, "", (int)DataStatusFilter.Credit));
        // GetStockCount takes no warehouse, and here it equals Wh's 10.
        Assert.Equal(10m, await stock.GetStockCount(d.P1.ID));
        Assert.Equal(5m, await stock.GetStock(d.P2.ID, d.Wh.ID, null));
        Assert.Equal(10m, await sp.GetRequiredService<ISparePartRepository>().GetSparePartStockCount(d.Wh.ID, d.P1.ID));

        // Numbering, lists and the loaded document.
        var notes = sp.GetRequiredService<IEntryNoteRepository>();
        // The next number continues from the later of the two notes.
        Assert.Equal(second.No + 1, await notes.GetNewNo(EntryNoteType.EntryNote));
        var ids = (await notes.GetIDsList(EntryNoteType.EntryNote)).Select(x => x.ID).ToList();
        // In the ID list the second note directly follows the first.
        Assert.Equal(ids.IndexOf(first.ID) + 1, ids.IndexOf(second.ID));
        var dto = await notes.GetOneEntryNotesWithDetailsAsync(first.ID);
        Assert.Equal(new[] { d.P1.FullName, d.P2.FullName }, dto.EntryNoteLines.Select(x => x.SparePartName).OrderBy(x => x));
        Assert.Equal(2, (await notes.GetEntryNotesWithDetailsAsync(EntryNoteType.EntryNote)).Count(x => x.WarehouseID == d.Wh.ID));
        var last = await notes.GetLastPurchasePriceAndDate(d.P1.ID);
        // The last purchase is the later receipt at D + 2 for 15. GetLastPriceSparePart returns
        // 13, the stock average, instead.
        Assert.Equal((D.AddDays(2), 15m), (last.Date, last.Price));
        Assert.Equal(13m, sp.GetRequiredService<ISparePartRepository>().GetLastPriceSparePart(d.P1.ID));

        // Renumbering closes gaps and keeps the notes in date order.
        Assert.True(await notes.AddAsync(new EntryNote { ID = Guid.Parse("ffffffff-ffff-ffff-ffff-ffffffffffff"), No = 99, Date = D.AddDays(-30),
            Type = EntryNoteType.EntryNote, WarehouseID = d.Wh.ID, VendorID = d.Vendor.ID, CurrencyID = d.Currency.ID, CurrencyEqual = 1, ExchangeRate = 1 }));
        // The added note is numbered 99, dated a month before D and has no lines.
        // ReNumberEntryNote rewrites every EntryNote-type number.
        await notes.ReNumberEntryNote();
        var nos = (await notes.GetIDsList(EntryNoteType.EntryNote)).Select(x => x.No).ToList();
        // nos covers every EntryNote-type note in the database, including other tests' notes, and
        // must read 1, 2, …, n.
        Assert.Equal(Enumerable.Range(1, nos.Count).Select(x => (long)x), nos);
        var dates = await sp.GetRequiredService<AppDbContext>().EntryNotes.Where(x => x.Type == EntryNoteType.EntryNote).OrderBy(x => x.No).Select(x => x.Date).ToListAsync();
        // Taken by number, the dates never go backwards.
        Assert.Equal(dates.Order(), dates);
    }

    [Fact]
    public async Task Exit_note_lowers_stock_and_the_pre_save_check_refuses_an_over_large_exit()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "EX", 12);
        // The opening stock in Wh is 8 of P1 and 3 of P2.
        await d.Entry(sp, d.Wh, D, EntryNoteType.FirstInventory, SpData.In(d.P1, 8, 10), SpData.In(d.P2, 3, 20));
        var stock = sp.GetRequiredService<ISparePartStockRepository>();

        // P1 asks 5 of 8 and passes, while P2 asks 4 of 3 and fails, so the message must name P2
        // and not P1.
        var check = await stock.CheckStockForExitInvoices<ExitNoteLines>(Guid.Empty, d.Wh.ID,
            new() { new() { SparePartID = d.P1.ID, Count = 5 }, new() { SparePartID = d.P2.ID, Count = 4 } });
        Assert.False(check.Result);
        Assert.Contains(d.P2.FullName, check.Message);
        Assert.DoesNotContain(d.P1.FullName, check.Message);
        // Two P1 lines of 5 each sum to 10, over the 8 in stock, so lines of one part are checked
        // together.
        Assert.False((await stock.CheckStockForExitInvoices<ExitNoteLines>(Guid.Empty, d.Wh.ID, new() { new() { SparePartID = d.P1.ID, Count = 5 }, new() { SparePartID = d.P1.ID, Count = 5 } })).Result);
        // Results come per line: P1 asking exactly its 8 is Ok, and P2 asking 4 of 3 is CountLess.
        Assert.Equal(new[] { Result.Ok, Result.CountLess },
            (await stock.CheckInputForExitEntry(d.Wh.ID, new() { new() { SparePartID = d.P1.ID, Count = 8 }, new() { SparePartID = d.P2.ID, Count = 4 } })).Select(x => x.Result));

        var exit = await d.Exit(sp, d.Wh, D.AddDays(1), d.Out(d.P1, 5, 10), d.Out(d.P2, 3, 20));
        // After the exit, P1 stands at 8 - 5 = 3 and P2 at 3 - 3 = 0.
        Assert.Equal(3m, await stock.GetStock(d.P1.ID, d.Wh.ID, null));
        Assert.Equal(0m, await stock.GetStock(d.P2.ID, d.Wh.ID, null));
        // The Zero filter lists only P2, whose stock is now 0.
        Assert.Equal(new[] { d.P2.ID }, (await stock.GetSparePartItemStock(d.Wh.ID, d.Cat.ID, "", (int)DataStatusFilter.Zero)).Select(x => x.SparePartID));

        // Editing the saved exit: its own 5 are credited back, so 8 passes and 9 does not.
        Assert.True((await stock.CheckStockForExitInvoices<ExitNoteLines>(exit.ID, d.Wh.ID, new() { new() { SparePartID = d.P1.ID, Count = 8 } })).Result);
        // Here 3 remain and 5 are credited back, so 3 + 5 = 8 are available.
        Assert.False((await stock.CheckStockForExitInvoices<ExitNoteLines>(exit.ID, d.Wh.ID, new() { new() { SparePartID = d.P1.ID, Count = 9 } })).Result);

        var exits = sp.GetRequiredService<IExitNoteRepository>();
        var dto = await exits.GetExitNotesWithDetailsAsync(exit.ID);
        Assert.Equal(2, dto.ExitNodeLines.Count);
        Assert.Equal(exit.No + 1, await exits.GetNewNo());
        var print = await exits.GetDetailsReportAsync(exit.ID);
        // Each print row carries the names that Out put on every line.
        Assert.All(print, r => Assert.Equal((d.Wh.Name, d.Section.Name, d.Machine.Name, d.Tech.Name), (r.WarehouseName, r.SectionName, r.MachineName, r.TechnicianName)));
    }

    [Fact]
    public async Task Statement_shows_the_opening_balance_and_the_running_balance()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "ST", 13);
        await d.Entry(sp, d.Wh, D, EntryNoteType.FirstInventory, SpData.In(d.P1, 10, 5), SpData.In(d.P2, 1, 5));
        // P1 in Wh runs as follows: 10 on D, less 3 on D + 1, less a sale of 1 on D + 2, giving 6
        // before the period.
        await d.Exit(sp, d.Wh, D.AddDays(1), d.Out(d.P1, 3));
        await d.Entry(sp, d.Wh, D.AddDays(10), EntryNoteType.EntryNote, SpData.In(d.P1, 6, 5));
        await d.Exit(sp, d.Wh, D.AddDays(11), d.Out(d.P1, 2));
        await d.Entry(sp, d.Wh, D.AddDays(12), EntryNoteType.PurchaseReturn, SpData.In(d.P1, 1, 5));
        // These 50 land in Wh2, and the statement below is asked for Wh only.
        await d.Entry(sp, d.Wh2, D.AddDays(11), EntryNoteType.EntryNote, SpData.In(d.P1, 50, 5));
        // A sale before the period lowers the opening balance; a sales return in it raises the balance.
        var db = sp.GetRequiredService<AppDbContext>();
        // The invoices are added straight to the context with no UpdateStock and both carry No 1.
        // The statement still counts them.
        foreach (var (date, type, count) in new[] { (D.AddDays(2), SalesInvoiceSparePartType.Sales, 1m), (D.AddDays(13), SalesInvoiceSparePartType.SalesReturn, 2m) })
            db.SalesInvoiceSparePart.Add(new SalesInvoiceSparePart { No = 1, Date = date, Type = type, WarehouseID = d.Wh.ID, CurrencyID = d.Currency.ID, VendorID = d.Vendor.ID,
                Lines = new List<SalesInvoiceLineSparePart> { new() { SparePartID = d.P1.ID, Count = count, Price = 9, Total = 9 * count } } });
        await db.SaveChangesAsync();

        var rows = await sp.GetRequiredService<ISparePartRepository>().GetSparePartStatment(D.AddDays(5), D.AddDays(30), d.P1.ID, d.Wh.ID);
        // The opening balance is 6 from the earlier movements. After it come +6 → 12, −2 → 10, the
        // purchase return −1 → 9, and the sales return +2 → 11.
        Assert.Equal(new (decimal?, decimal?, decimal)[] { (null, null, 6), (6, null, 12), (null, 2, 10), (null, 1, 9), (2, null, 11) },
            rows.Select(x => (x.EnterCount, x.ExitCount, x.Balance)));
        // The opening row has ScreenType.Null. The purchase return, saved as an entry note,
        // appears under its own screen type in the exit column.
        Assert.Equal(new[] { ScreenType.Null, ScreenType.EntryNote, ScreenType.ExitNote, ScreenType.PurchaseReturnSparePart, ScreenType.SalesReturnInvoiceSparePart }, rows.Select(x => x.Type));
        Assert.All(rows, r => Assert.Equal(d.P1.Name, r.PartName));
        // rows[2] is the D + 11 exit, so it shows the machine that Out set.
        Assert.Equal(d.Machine.Name, rows[2].Machine);
    }

    [Fact]
    public async Task Transfer_moves_stock_between_warehouses_and_its_check_reads_the_source_stock()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "TR", 14);
        // pd keys P1's stock rows by production date, while P2 stays undated.
        var pd = new DateTime(2025, 6, 1);
        await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 6, 10, pd), SpData.In(d.P2, 2, 4));
        // CheckStock is called on the concrete repository type that the container returns.
        var repo = (Infrastructure.Implementation.SparePart.TransparentInvoiceSparePartRepository)sp.GetRequiredService<ITransparentInvoiceSparePartRepository>();

        // Six of P1 at date pd and 2 of P2 with no date exactly match the stock and pass.
        // ok.Message becomes the failure text if not.
        var ok = await repo.CheckStock<TransparentInvoiceLineSparePart>(Guid.Empty, d.Wh.ID, new() { new() { SparePartID = d.P1.ID, Count = 6, ProductionDate = pd }, new() { SparePartID = d.P2.ID, Count = 2 } });
        Assert.True(ok.Result, ok.Message);
        // Asking 3 of P2 against the 2 held fails.
        Assert.False((await repo.CheckStock<TransparentInvoiceLineSparePart>(Guid.Empty, d.Wh.ID, new() { new() { SparePartID = d.P2.ID, Count = 3 } })).Result);
        // Lines of one part add up, so 1 + 2 = 3 also fails.
        Assert.False((await repo.CheckStock<TransparentInvoiceLineSparePart>(Guid.Empty, d.Wh.ID, new() { new() { SparePartID = d.P2.ID, Count = 1 }, new() { SparePartID = d.P2.ID, Count = 2 } })).Result);

        var lines = new List<TransparentInvoiceLineSparePart> { new() { SparePartID = d.P1.ID, Count = 4, Price = 10, Total = 40, ProductionDate = pd }, new() { SparePartID = d.P2.ID, Count = 2, Price = 4, Total = 8 } };
        var invoice = new TransparentInvoiceSparePart { No = await repo.GetNewNo(), Date = D.AddDays(1), WarehouseFromID = d.Wh.ID, WarehouseToID = d.Wh2.ID, CurrencyID = d.Currency.ID, CurrencyEqual = 1, Lines = lines };
        // The source is lowered (true) and the destination raised (false) before the invoice is
        // saved, the same order the helpers follow.
        await repo.UpdateStock(d.Wh.ID, lines, true);
        await repo.UpdateStock(d.Wh2.ID, lines, false);
        await repo.AddAsync(invoice);

        // After moving 4 of P1 and all of P2, Wh holds 6 − 4 = 2 of P1 and 0 of P2, while Wh2
        // holds 4 and 2.
        var stock = sp.GetRequiredService<ISparePartStockRepository>();
        // Stock rows stay keyed by production date on both sides.
        Assert.Equal((2m, 4m, 0m, 2m), (await stock.GetStock(d.P1.ID, d.Wh.ID, pd), await stock.GetStock(d.P1.ID, d.Wh2.ID, pd),
            await stock.GetStock(d.P2.ID, d.Wh.ID, null), await stock.GetStock(d.P2.ID, d.Wh2.ID, null)));
        var dto = await repo.GetOneTransparentInvoiceWithDetailsAsync(invoice.ID);
        Assert.Equal((d.Wh.Name, d.Wh2.Name, 2), (dto.WarehouseFromName, dto.WarehouseToName, dto.Lines.Count));
        Assert.Equal(2, (await repo.GetDetailsReportAsync(invoice.ID)).Count(x => x.WarehouseToName == d.Wh2.Name));
        var statement = await sp.GetRequiredService<ISparePartRepository>().GetSparePartStatment(D, D.AddDays(5), d.P1.ID, d.Wh2.ID);
        // The statement of P1 in Wh2 ends at the 4 transferred.
        Assert.Equal(4m, statement.Last().Balance);

        // Two lines of one part and date that the warehouse lacks make one stock row.
        await repo.UpdateStock(d.Wh2.ID, new[] { new TransparentInvoiceLineSparePart { SparePartID = d.P2.ID, Count = 1, ProductionDate = pd }, new TransparentInvoiceLineSparePart { SparePartID = d.P2.ID, Count = 1, ProductionDate = pd } }, false);
        var db = sp.GetRequiredService<AppDbContext>();
        // The pending changes are saved before the query. The two lines of 1 must leave one row of
        // 2 keyed by P2 and pd, not two rows of 1.
        await db.SaveChangesAsync();
        Assert.Equal(2m, (await db.SparePartStock.SingleAsync(x => x.SparePartID == d.P2.ID && x.WarehouseID == d.Wh2.ID && x.ProductionDate == pd)).Count);
    }

    [Fact]
    public async Task Minimum_and_expiry_reports_list_the_right_parts()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "MN", 15);
        // old is 13 months back, past P1's 12-month shelf life, and fresh is 1 month back.
        var old = DateTime.Now.AddMonths(-13).Date;
        var fresh = DateTime.Now.AddMonths(-1).Date;
        await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 6, 10, old), SpData.In(d.P1, 2, 10, fresh), SpData.In(d.P2, 5, 4, fresh));
        // P1 holds 6 old and 2 fresh, and P2 drops from 5 to 4 with this exit.
        await d.Exit(sp, d.Wh, D.AddDays(1), d.Out(d.P2, 1, 4, fresh));
        // A second vendor's receipt of the same part and date, taken out again, leaves the count as it was.
        var vendor = d.Vendor;
        // Entry reads the vendor from d.Vendor, so a second vendor is swapped in for one receipt
        // of 1 fresh P1 and then put back.
        d.Vendor = new Vendor { Name = "MN second supplier", IsVendor = true };
        sp.GetRequiredService<AppDbContext>().Add(d.Vendor);
        await d.Entry(sp, d.Wh, D.AddDays(-1), EntryNoteType.EntryNote, SpData.In(d.P1, 1, 10, fresh));
        d.Vendor = vendor;
        // Taking that 1 out returns P1 to 8.
        await d.Exit(sp, d.Wh, D.AddDays(1), d.Out(d.P1, 1, 10, fresh));

        var stock = sp.GetRequiredService<ISparePartStockRepository>();
        var minimum = await stock.SparePartAtMinimum(new SparePartAtMinimumFilter { CategoryID = d.Cat.ID });
        var row = Assert.Single(minimum);
        // P1 is under its minimum 10 and P2 at 4 is above its 2, so one row remains. It names the
        // restored first vendor.
        Assert.Equal((d.P1.ID, 8m, 10, d.Vendor.Name), (row.SparePartID, row.TotalCount, row.MinimumOrder, row.VendorName));
        // The stock list shows a part once however many dated rows it has, and with 0 where it has none.
        Assert.Equal(new[] { (d.P1.ID, 8m), (d.P2.ID, 4m) }, (await stock.GetSparePartItemStock(d.Wh.ID, d.Cat.ID, "", (int)DataStatusFilter.All)).Select(x => (x.SparePartID, x.TotalCount)));
        // Wh2 has no stock rows, yet both parts are listed under Zero.
        Assert.Equal(new[] { d.P1.ID, d.P2.ID }, (await stock.GetSparePartItemStock(d.Wh2.ID, d.Cat.ID, "", (int)DataStatusFilter.Zero)).Select(x => x.SparePartID));

        // Only P1's 6 dated old are expired, since 13 months exceeds 12 and P2's 600 months keep
        // it live.
        var expired = await stock.GetExpireDateReport(new ExpireDateFilter { CategoryID = d.Cat.ID, ExpireStatusFilter = true });
        Assert.Equal((d.P1.ID, 6m, old), (Assert.Single(expired).ID, expired[0].Count, expired[0].ProductionDate.Value));
        // The unexpired stock in Wh is P1's fresh 2 and P2's 4.
        var live = await stock.GetExpireDateReport(new ExpireDateFilter { CategoryID = d.Cat.ID, WarehouseID = d.Wh.ID, ExpireStatusFilter = false });
        Assert.Equal(new[] { (d.P1.ID, 2m), (d.P2.ID, 4m) }, live.Select(x => (x.ID, x.Count)));
    }

    [Fact]
    public async Task Stock_integrity_check_finds_mismatches_and_settlement_repairs_them()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "CK", 16);
        await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 9, 1), SpData.In(d.P2, 4, 1));
        // By the documents, P1 is 9 − 2 = 7 and P2 is 4.
        await d.Exit(sp, d.Wh, D.AddDays(1), d.Out(d.P1, 2));
        // Next, P1's stock row is set to 100 and P2's row is removed, directly and without any
        // note.
        var db = sp.GetRequiredService<AppDbContext>();
        (await db.SparePartStock.SingleAsync(x => x.SparePartID == d.P1.ID)).Count = 100;
        db.SparePartStock.Remove(await db.SparePartStock.SingleAsync(x => x.SparePartID == d.P2.ID));
        await db.SaveChangesAsync();

        var stock = sp.GetRequiredService<ISparePartStockRepository>();
        // CheckStock takes no filter, so the rows are narrowed to Wh. Sorted by Note and then by
        // the document balance, three are expected: P2 CountNotEqual with no stock against 4, P1
        // CountNotEqual 100 against 7, and P2 NotFound.
        var mismatches = (await stock.CheckStock()).Where(x => x.WarehouseID == d.Wh.ID).ToList();
        // A missing stock row shows as NotFound and as CountNotEqual.
        Assert.Equal(new[] { (d.P2.ID, "CountNotEqual", (decimal?)null, 4m), (d.P1.ID, "CountNotEqual", 100m, 7m), (d.P2.ID, "NotFound", null, 4m) },
            mismatches.Select(x => (x.SparePartID, x.Note, x.StockCount, x.EntryCount - x.ExitCount)).OrderBy(x => x.Note).ThenBy(x => x.Item4));

        // Settlement resets the rows to the document balances, 7 and 4, so the next check finds
        // nothing in Wh.
        await stock.StockSettlement();
        Assert.Equal((7m, 4m), (await stock.GetStock(d.P1.ID, d.Wh.ID, null), await stock.GetStock(d.P2.ID, d.Wh.ID, null)));
        Assert.DoesNotContain(await stock.CheckStock(), x => x.WarehouseID == d.Wh.ID);
    }

    [Fact]
    public async Task Vendor_consumption_and_technician_reports_total_what_the_notes_hold()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "RP", 17);
        var entry = await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 5, 10), SpData.In(d.P2, 3, 2));
        await d.Entry(sp, d.Wh, D.AddDays(1), EntryNoteType.PurchaseReturn, SpData.In(d.P2, 1, 2));
        // The entry is P1 5 at 10 and P2 3 at 2. The purchase return is 1 of P2 at 2. The exit is
        // P1 3 at 10 and P2 2 at 2.
        await d.Exit(sp, d.Wh, D.AddDays(2), d.Out(d.P1, 3, 10), d.Out(d.P2, 2, 2));

        var vendors = await sp.GetRequiredService<IEntryNoteRepository>().ReportInputFromVendors(
            new ReportInputFromVendorsFilter { FromDate = D, ToDate = D.AddDays(5), VendorID = d.Vendor.ID }, ShowCustomerFild.Name);
        Assert.Equal(new[] { 3m, 5m, 8m, -1m, -1m }, vendors.Take(2).Select(x => x.Count.Value).Order().Concat(vendors.Skip(2).Select(x => x.Count.Value)));
        // The third row's Total is 50 + 6 = 56.
        Assert.Equal(56m, vendors[2].Total);
        Assert.Equal(d.Vendor.Name, vendors[0].VendorName);
        Assert.Equal(2, (await sp.GetRequiredService<IEntryNoteRepository>().GetDetailsReportAsync(entry.ID)).Count);

        var exits = sp.GetRequiredService<IExitNoteRepository>();
        var consumption = await exits.ConsumptionReport(new ConsumptionReportFilter { CtegroyID = d.Cat.ID, FromDate = D, ToDate = D.AddDays(5) });
        // Both rows show 3 × 10 + 2 × 2 = 34 and a share of 1.
        Assert.Equal(new[] { (34m, 1m), (34m, 1m) }, consumption.Select(x => (x.Total, x.PercentageTotalSparePartsSpent.Value)));
        // Parts issued at no cost have no share instead of failing the report.
        await d.Exit(sp, d.Wh, D.AddDays(10), d.Out(d.P1, 1));
        // This lone exit at price 0 gives a report with nothing spent.
        var free = await exits.ConsumptionReport(new ConsumptionReportFilter { CtegroyID = d.Cat.ID, FromDate = D.AddDays(10), ToDate = D.AddDays(10) });
        Assert.All(free, x => Assert.Equal((0m, 0m), (x.Total, x.PercentageTotalSparePartsSpent.Value)));
        var machine = await exits.MachineConsumption(new MachineConsumptionFilter { MachineID = d.Machine.ID, FromDate = D, ToDate = D.AddDays(5) });
        // Per part on this machine the issued counts are 3 and 2.
        Assert.Equal(new[] { 3m, 2m }, machine.Select(x => x.ExitCount).OrderDescending());
        var most = await exits.MostConsumedReport(new MostConsumedFilter { CategoryID = d.Cat.ID, FromDate = D, ToDate = D.AddDays(5), TopCount = 1 });
        // TopCount 1 keeps P1, with its 3 units and a share of 1.
        Assert.Equal((d.P1.ID, 3m, 1m), (Assert.Single(most).SparePartID, most[0].TotalQuantity, most[0].ConsumptionPercentage));

        var tech = sp.GetRequiredService<IExiteNoteByTechnicianRepository>();
        // One issue is left pending with P1 × 2; the other, P2 × 1, is Deported.
        await tech.AddRangeAsync(new[] {
            new ExiteNoteByTechnician { No = 1, Date = D, SparePartID = d.P1.ID, TechnicianID = d.Tech.ID, MachineID = d.Machine.ID, SectionID = d.Section.ID, Count = 2 },
            new ExiteNoteByTechnician { No = 2, Date = D, SparePartID = d.P2.ID, TechnicianID = d.Tech.ID, MachineID = d.Machine.ID, SectionID = d.Section.ID, Count = 1, Status = ExiteNoteByTechnicianStatus.Deported } });
        // The Pending filter returns only the P1 record.
        var pending = await tech.GetList(new ExiteNoteTechnicianReportFilter { FromDate = D, ToDate = D, TechnicianID = d.Tech.ID, Status = ExiteNoteByTechnicianStatus.Pending });
        Assert.Equal(d.P1.ID, Assert.Single(pending).SparePartID);
        var totals = await tech.GetTotalQuentityByTechnician(new TotalQuentityByTechnicianFilter { FromDate = D, ToDate = D.AddDays(5), TechnicanID = d.Tech.ID });
        // The totals 5 = 3 + 2 and 34 match the exit note lines, not the two technician records.
        Assert.Equal((d.Tech.Name, d.Wh.Name, 5m, 34m), (Assert.Single(totals).TechnicianName, totals[0].WarehouseName, totals[0].TotalQuentity, totals[0].TotalAmount));
    }

    [Fact]
    public async Task Catalogue_and_category_tree_number_search_and_guard_deletion()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var d = await SpData.Make(sp, "CT", 18);
        var cats = sp.GetRequiredService<ISparePartCategoryRepository>();
        // The child number is parent No × 100 + 1, so 18 gives 1801, and the next free is 1802.
        var child = new SparePartCategory { Name = "CT child", No = await cats.GetNo(d.Cat.ID), ParentID = d.Cat.ID, Level = 1 };
        await cats.AddAsync(child);
        Assert.Equal(1801, child.No);
        Assert.Equal(1802, await cats.GetNo(d.Cat.ID));
        Assert.Contains(await cats.GetAsync(ISparePartCategoryRepository.SparePartCategoryFilter.Parent), x => x.ID == d.Cat.ID);
        Assert.DoesNotContain(await cats.GetAsync(ISparePartCategoryRepository.SparePartCategoryFilter.HasChild), x => x.ID == d.Cat.ID);
        Assert.Contains(await cats.GetAsync(ISparePartCategoryRepository.SparePartCategoryFilter.HasNoSparePart), x => x.ID == child.ID);
        // The parent holds parts and a child, so it cannot be deleted, while the empty child can.
        Assert.False(await cats.CheckDeleteAbleAsync(d.Cat.ID));
        Assert.True(await cats.CheckDeleteAbleAsync(child.ID));

        var parts = sp.GetRequiredService<ISparePartRepository>();
        // Part numbers are category No × 1000 + next, so 18003 follows 18001 and 18002, and the
        // empty child starts at 1801001.
        Assert.Equal(18003, await parts.GetNo(d.Cat.ID));
        Assert.Equal(1801001, await parts.GetNo(child.ID));
        // The search matches by barcode here and by FullName on the next line.
        Assert.Equal(d.P2.ID, (await parts.SparePartSearch("CT-B2")).ID);
        Assert.Equal(d.P1.ID, (await parts.SparePartSearch(d.P1.FullName)).ID);
        Assert.Contains(d.P1.Name, await parts.GetNameList());
        var tree = await parts.GetSparePartTree();
        Assert.Equal(d.Cat.ID, tree.Single(x => x.ID == d.P1.ID).ParentId);

        // The part counts as used only once a note refers to it.
        Assert.False(await parts.CheckIsUsed(d.P1.ID));
        await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 3, 7));
        Assert.True(await parts.CheckIsUsed(d.P1.ID));
        // A receipt deleted as a caller deletes it counts neither in the stock nor in the average price.
        var notes = sp.GetRequiredService<IEntryNoteRepository>();
        // This second receipt of 5 at 1 is taken off the stock (true) and then removed, as a
        // caller deletes a note.
        var deleted = await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 5, 1));
        await notes.UpdateStock(d.Wh.ID, deleted.EntryNoteLines, true);
        Assert.True(await notes.RemoveAsync(deleted));
        // P1 keeps the 3 of the first receipt and P2 has none.
        Assert.Equal(new[] { (d.P1.ID, 3), (d.P2.ID, 0) }, (await parts.GetByCategoryWithCount(d.Cat.ID)).OrderBy(x => x.No).Select(x => (x.ID, x.Count)));
        var found = Assert.Single(await parts.SparePartSearchList("CT bearing", true));
        // The price stays 7 from the remaining receipt.
        Assert.Equal((3m, 7m), (found.Count, found.LastPurchasePrice.Value));
        // With false, the category name finds both of its parts.
        Assert.Equal(2, (await parts.SparePartSearchList("CT category", false)).Count);

        await cats.RenumberForAllCategory();
        var db = sp.GetRequiredService<AppDbContext>();
        // Renumbering keeps P1 and P2 at 18001 and 18002.
        Assert.Equal(new long[] { 18001, 18002 }, await db.SpareParts.Where(x => x.CategoryID == d.Cat.ID).OrderBy(x => x.No).Select(x => x.No).ToListAsync());
    }

    [Fact]
    public async Task New_user_gets_every_screen_a_setting_and_an_audit_trail()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        var db = sp.GetRequiredService<AppDbContext>();
        var identity = new ApplicationUser { UserName = "sp.user@example.com", Email = "sp.user@example.com" };
        Assert.True((await sp.GetRequiredService<UserManager<ApplicationUser>>().CreateAsync(identity)).Succeeded);
        // AddUser links the application user to the identity Id and email.
        await sp.GetRequiredService<IUserRepository>().AddUser(Guid.Parse(identity.Id), "Sp User", identity.Email);
        var user = await db.User.SingleAsync(x => x.AspUserID == Guid.Parse(identity.Id));

        var permissions = sp.GetRequiredService<IUserPermissionRepository>();
        var all = await permissions.GetUserPermissions(user.ID);
        // A new user gets one permission per screen, with every flag true.
        Assert.Equal(await db.Screens.CountAsync(), all.Count);
        Assert.All(all, p => Assert.True(p.Show && p.Add && p.Update && p.Delete));
        var group = (await permissions.GetScreenGroupList()).First();
        // The edit list for one group holds exactly that group's screens.
        Assert.Equal(await db.Screens.CountAsync(x => x.ScreenGroupID == group.ID), (await permissions.GetUserPermissionsForEdit(user.ID, group.ID)).Count);

        var principal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, identity.Id) }, "test"));
        // GetSetting finds the user from the principal's NameIdentifier claim.
        var setting = await sp.GetRequiredService<IUserSettingRepository>().GetSetting(principal);
        Assert.Equal((user.ID, UserType.secend), (setting.UserID, setting.UserType));

        // The audit interceptor records who saved what; the log lists it by user and action.
        sp.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext { User = principal };
        // HttpContext is set first, so rows saved from here are logged under this user. Make's
        // part shows up as an added record.
        var d = await SpData.Make(sp, "AU", 19);
        await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 1, 1));
        var log = await sp.GetRequiredService<IUserTransactionRepository>().GetUserTransaction(
            new UserTransactionFilter { UserID = user.ID, ActionType = EntityLogState.Added, FromDate = DateTime.Today, ToDate = DateTime.Today });
        Assert.Contains(log, x => x.UserName == "Sp User" && x.Name == d.P1.Name && x.ActionType == "إضافة");
        // Screen names are trimmed before comparing, and the note's No must be positive.
        Assert.Contains(log, x => x.ScreenName.Trim() == "مذكرة إدخال" && x.No > 0);
    }

    [Fact]
    public async Task Settings_units_sections_and_whatsapp_settings()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        // FIFO costing is off in this fixture's settings.
        Assert.False(await sp.GetRequiredService<ISettingRepository>().UseFifoInSparePart());

        var units = sp.GetRequiredService<IUnitRepository>();
        var kg = new Unit { Name = "kg", IsSparePart = true };
        await units.AddRangeAsync(new[] { kg, new Unit { Name = "kg", IsSparePart = false } });
        // kg exists for spare parts, so it is a duplicate. Passing kg's own ID excludes it, and
        // the kg that is not for spare parts does not count.
        Assert.True(await units.IsDuplicateAsync(true, "kg"));
        Assert.False(await units.IsDuplicateAsync(true, "kg", kg.ID));
        Assert.False(await units.IsDuplicateAsync(true, "box"));

        var sections = sp.GetRequiredService<ISectionRepository>();
        var hall = new Section { Name = "Hall", AppType = AppType.SpareParts };
        await sections.AddAsync(hall);
        // Section duplicates are judged by name within an AppType, so a different type or the
        // section's own ID clears the match.
        Assert.True(await sections.IsDuplicateAsync("Hall", null, (int)AppType.SpareParts));
        Assert.False(await sections.IsDuplicateAsync("Hall", hall.ID, (int)AppType.SpareParts));
        Assert.False(await sections.IsDuplicateAsync("Hall", null, (int)AppType.SpareParts + 1));

        var aes = new AESEncryption("AES_KEY_PLACEHOLDER_32_CHARS_XXX");
        var whatsApp = sp.GetRequiredService<IWhatsAppSettingRepository>();
        // Values are stored encrypted, while AccessToken is stored as an empty string.
        await whatsApp.AddAsync(new WhatsAppSetting { FTPPassword = aes.Encryption("ftp-secret"), InstanceId = aes.Encryption("instance-7"), AccessToken = "", Service_Expiration_Date = aes.Encryption("2027-01-31") });
        var plain = await whatsApp.GetWithDecrypt();
        // GetWithDecrypt gives back the plain values, and the empty token stays empty.
        Assert.Equal(("ftp-secret", "instance-7", "", "2027-01-31"), (plain.FTPPassword, plain.InstanceId, plain.AccessToken, plain.Service_Expiration_Date));
        // A second scope has its own context, so the update and the read do not use the context
        // that added the setting.
        using var other = _fixture.CreateScope();
        var repo = other.ServiceProvider.GetRequiredService<IWhatsAppSettingRepository>();
        await repo.UpdateLastSentDate(D);
        var stored = await repo.GetFirstAsync();
        // Only LastSentDate changes, and InstanceId still matches a fresh encryption of the same
        // text.
        Assert.Equal((D, aes.Encryption("instance-7")), (stored.LastSentDate.Value, stored.InstanceId));
    }
}

/// <summary>FIFO costing switched on: its own database.</summary>
public class SparePartsFifoTests : IClassFixture<DbFixture>
{
    private readonly DbFixture _fixture;
    public SparePartsFifoTests(DbFixture fixture) => _fixture = fixture;
    private static readonly DateTime D = new(2026, 4, 1);

    /// <summary>
    /// Flips FIFO on in the first settings row, before any stock is added.
    /// </summary>
    private static async Task UseFifo(IServiceProvider sp)
    {
        var db = sp.GetRequiredService<AppDbContext>();
        (await db.Setting.FirstAsync()).UseFifoInSparePart = true;
        await db.SaveChangesAsync();
    }

    [Fact]
    public async Task Fifo_layers_price_an_exit_at_the_oldest_cost_and_reverse_it()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        await UseFifo(sp);
        var d = await SpData.Make(sp, "FI", 21);
        var fifo = sp.GetRequiredService<ISparePartStockFifoRepository<ExitNoteLines>>();
        // P1 gets layers of 3 and 4 on consecutive days, and P2 gets one of 2 at 5.
        await fifo.AddStock(new() { d.Out(d.P1, 3, 10), d.Out(d.P2, 2, 5) }, d.Wh.ID, D, 1);
        await fifo.AddStock(new() { d.Out(d.P1, 4, 6) }, d.Wh.ID, D.AddDays(1), 2);

        var list = await fifo.GetSparePartItemStock(d.Wh.ID, d.Cat.ID, "", 0);
        // P2 is valued 2 × 5 = 10.
        Assert.Equal(new[] { (7m, 78m), (2m, 10m) }, list.Select(x => (x.TotalCount, x.TotalAmount.Value)));
        Assert.Equal(new[] { d.P1.ID, d.P2.ID }, (await fifo.GetSparePartItemStock(d.Wh2.ID, d.Cat.ID, "", (int)DataStatusFilter.Zero)).Select(x => x.SparePartID));
        // The plain stock count sees the 7 added through the FIFO repository.
        Assert.Equal(7m, await sp.GetRequiredService<ISparePartStockRepository>().GetStockCount(d.P1.ID));

        var exit = await d.Exit(sp, d.Wh, D.AddDays(2), d.Out(d.P1, 5));
        var lines = exit.ExitNodeLines.ToList();
        await fifo.SetPrice(lines, d.Wh.ID);
        // The exit of 5 draws from the oldest layer first. Its Price is the Total spread over 5
        // units: 54 / 5 = 10.8.
        Assert.Equal((54m, 10.8m), (lines[0].Total, lines[0].Price));
        // 7 − 5 leaves 2 of P1 in Wh.
        Assert.Equal(2m, await sp.GetRequiredService<ISparePartRepository>().GetSparePartStockCount(d.Wh.ID, d.P1.ID));

        // Only 2 of P2 are in stock, so taking 3 throws.
        await Assert.ThrowsAsync<InvalidOperationException>(() => fifo.MinusStock(new() { d.Out(d.P2, 3) }, d.Wh.ID));

        // Reversal puts the 5 back, and the save precedes the read, which shows 7 again.
        await fifo.ReverseStock(lines);
        await sp.GetRequiredService<AppDbContext>().SaveChangesAsync();
        Assert.Equal(7m, await sp.GetRequiredService<ISparePartStockRepository>().GetStock(d.P1.ID, d.Wh.ID, null));
    }

    [Fact]
    public async Task Fifo_rebuild_from_old_documents_prices_the_exits()
    {
        using var scope = _fixture.CreateScope();
        var sp = scope.ServiceProvider;
        await UseFifo(sp);
        var d = await SpData.Make(sp, "RB", 22);
        await d.Entry(sp, d.Wh, D, EntryNoteType.EntryNote, SpData.In(d.P1, 2, 10), SpData.In(d.P2, 4, 1));
        await d.Entry(sp, d.Wh, D.AddDays(1), EntryNoteType.EntryNote, SpData.In(d.P1, 2, 20));
        // P1 has layers of 2 at 10 and 2 at 20, and the exit takes 3.
        var exit = await d.Exit(sp, d.Wh, D.AddDays(2), d.Out(d.P1, 3));
        // A transfer on out of the warehouse that an earlier transfer filled.
        var db = sp.GetRequiredService<AppDbContext>();
        // Transfers of P2 are saved straight to the context without UpdateStock: 3 go from Wh to
        // Wh2 on D + 1, and 1 comes back on D + 2.
        db.AddRange(new[] { (d.Wh, d.Wh2, 3m, 1), (d.Wh2, d.Wh, 1m, 2) }.Select(t => new TransparentInvoiceSparePart { No = t.Item4, Date = D.AddDays(t.Item4), WarehouseFromID = t.Item1.ID, WarehouseToID = t.Item2.ID,
            CurrencyID = d.Currency.ID, CurrencyEqual = 1, Lines = new List<TransparentInvoiceLineSparePart> { new() { SparePartID = d.P2.ID, Count = t.Item3, Price = 1, Total = t.Item3 } } }));
        await db.SaveChangesAsync();

        // InsertOldData builds the FIFO layers from the saved documents and costs the exit lines.
        await sp.GetRequiredService<ISparePartStockFifoRepository<SP_InvoiceLineBase>>().InsertOldData();

        var line = await db.ExitNoteLines.AsNoTracking().SingleAsync(x => x.HeaderID == exit.ID);
        // The cost is 2 × 10 + 1 × 20 = 40, and 40 / 3 is stored as 13.33.
        Assert.Equal((40m, 13.33m), (line.CostTotal, line.CostPrice));
        // The plain stock shows P1 at 4 − 3 = 1 and P2 still at 4, because the transfers never
        // touched it.
        Assert.Equal(new[] { (d.P1.ID, 1m), (d.P2.ID, 4m) },
            (await sp.GetRequiredService<ISparePartStockRepository>().GetSparePartItemStock(d.Wh.ID, d.Cat.ID, "", 0)).Select(x => (x.SparePartID, x.TotalCount)));
        // The FIFO layers in Wh2 hold 3 − 1 = 2 of P2.
        Assert.Equal(2m, (await sp.GetRequiredService<ISparePartStockFifoRepository<ExitNoteLines>>().GetSparePartItemStock(d.Wh2.ID, d.Cat.ID, "", 0)).Single(x => x.SparePartID == d.P2.ID).TotalCount);
    }
}
