/*
 * Tests for the spinning invoice repositories and the spare-part sales repository, each run
 * against the database behind a fresh service scope. Every test builds its own lot, items and
 * warehouses through Create, saves an invoice with AddAsync, then posts its stock in a separate
 * UpdateStock call whose bool chooses subtraction. Undoing an invoice posts the same lines again
 * with the opposite flag before the invoice is removed or reversed. The Input and Output builders
 * fix prices at 2 and 10 per unit so totals in the reports can be worked out by hand. Produce
 * chains a purchase and a manufacturing invoice for the two manufacturing tests.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Entities.SparePartEntities;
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
/// The spinning invoices (input, output, manufacturing, transfer, settlement) and the spare-part
/// sales invoice, through the services the start registers, on PostgreSQL.
/// </summary>
public class InvoicesTests : IClassFixture<DbFixture>
{
    /// <summary>
    /// xUnit creates one DbFixture per test class and passes the same instance to every test in it,
    /// so all tests here share its database.
    /// </summary>
    private readonly DbFixture _fx;
    public InvoicesTests(DbFixture fx) => _fx = fx;

    /// <summary>
    /// Builds an unsaved input invoice whose vendor is the test customer, with each line priced at
    /// 2 and one count per line, so Total is 2 × quantity: (Cotton, 600) gives 1200. op is the
    /// operating number the stock is kept under; null leaves it unset.
    /// </summary>
    private static MainInvoice_InPut Input(LotsData d, MainInvoiceType_Input type, long no, Warehouse warehouse, params (Item item, decimal qty, long? op)[] lines) => new()
    {
        Type = type, No = no, Date = DateTime.Today, WarehouseID = warehouse.ID, CurrencyID = d.Currency.ID, VendorID = d.Customer.ID, CurrencyEqual = 1,
        Lines = lines.Select(l => new MainInvoiceLine_InPut { ItemID = l.item.ID, Quantity = l.qty, Count = 1, Price = 2, PriceAfterDiscount = 2, Total = 2 * l.qty, OperatingNO = l.op }).ToList()
    };

    /// <summary>
    /// Builds an unsaved output invoice in the lot's ready warehouse, each line priced at 10 under
    /// the lot's number. A line of 30 yarn gets Total 300, and the 115 net units sold in the sales
    /// test add up to the 1150 that test expects.
    /// </summary>
    private static MainInvoice_Output Output(LotsData d, MainInvoiceType_Output type, long no, DateTime date, params (Item item, decimal qty)[] lines) => new()
    {
        Type = type, No = no, Date = date, WarehouseID = d.Ready.ID, CurrencyID = d.Currency.ID, VendorID = d.Customer.ID, CurrencyEqual = 1,
        Lines = lines.Select(l => new MainInvoiceLine_OutPut { ItemID = l.item.ID, Quantity = l.qty, Price = 10, PriceAfterDiscount = 10, Total = 10 * l.qty, OperatingNO = d.Lot.No }).ToList()
    };

    /// <summary>Buys the lot's raw items into its input warehouse under the lot's number and produces <paramref name="produced"/> of Yarn.</summary>
    internal static async Task<ManufacturingInvoice> Produce(IServiceProvider sp, LotsData d, decimal produced)
    {
        // The purchase must be posted first because manufacturing draws its raw items from the
        // lot's input warehouse under the lot number.
        var input = sp.GetRequiredService<IMainInvoiceInPutRepository>();
        // Buys 600 cotton and 400 polyester. The test below expects producing 200 to leave 480 and
        // 320, so 120 and 80 are consumed, in line with the 60/40 mixing ratio the lot reports.
        var purchase = Input(d, MainInvoiceType_Input.Purchases, await input.GetNewNo(MainInvoiceType_Input.Purchases), d.Raw, (d.Cotton, 600, d.Lot.No), (d.Poly, 400, d.Lot.No));
        await input.AddAsync(purchase);
        // AddAsync alone leaves stock untouched; false here adds the quantities rather than
        // subtracting them.
        await input.UpdateStock(purchase.WarehouseID, purchase.Lines, false);

        var repo = sp.GetRequiredService<IManufacturingInvoiceRepository>();
        // Only the output line is given: one yarn line of the produced quantity. The raw-material
        // consumption comes from the repository, not from lines on this invoice.
        var invoice = new ManufacturingInvoice { No = await repo.GetNewNo(), LotID = d.Lot.ID, Date = DateTime.Today,
            manufacturingInvoiceLines = new List<ManufacturingInvoiceLine> { new() { ItemID = d.Yarn.ID, Quantity = produced, Count = 10 } } };
        await repo.AddAsync(invoice);
        // Posting runs after the save, on the saved invoice, and moves both the consumed raw items
        // and the produced yarn.
        await repo.UpdateIncoiceStock(invoice);
        return invoice;
    }

    [Fact]
    public async Task Purchase_of_two_items_raises_stock_is_numbered_per_type_and_deleting_it_takes_the_stock_back()
    {
        // Each test opens its own scope, so the repositories and AppDbContext it resolves are not
        // shared with other tests.
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var repo = scope.ServiceProvider.GetRequiredService<IMainInvoiceInPutRepository>();
        var d = await Create(db);
        // Taken before the purchase so the check further down can show that numbering a purchase
        // leaves the first-inventory sequence unchanged.
        var firstInventoryNo = await repo.GetNewNo(MainInvoiceType_Input.FirstInventory);

        var no = await repo.GetNewNo(MainInvoiceType_Input.Purchases);
        var invoice = Input(d, MainInvoiceType_Input.Purchases, no, d.Raw, (d.Cotton, 600, null), (d.Poly, 400, null));
        await repo.AddAsync(invoice);
        await repo.UpdateStock(invoice.WarehouseID, invoice.Lines, false);

        // 600 and 400 land in the raw warehouse. No operating number was given, so the stock read
        // leaves it out.
        Assert.Equal(600, Stock(db, d.Raw, d.Cotton));
        Assert.Equal(400, Stock(db, d.Raw, d.Poly));
        // Purchase numbers advance by one per saved purchase of that type.
        Assert.Equal(no + 1, await repo.GetNewNo(MainInvoiceType_Input.Purchases));
        Assert.Equal(firstInventoryNo, await repo.GetNewNo(MainInvoiceType_Input.FirstInventory));
        var loaded = await repo.GetOneMainInvoiceWithDetailsAsync(invoice.ID);
        Assert.Equal(d.Customer.Name, loaded.VendorName);
        Assert.Equal(new[] { d.Cotton.FullName, d.Poly.FullName }, loaded.Lines.Select(x => x.ItemName).OrderBy(x => x));
        Assert.Contains(await repo.GetIDsList(MainInvoiceType_Input.Purchases), x => x.ID == invoice.ID && x.No == no);

        // Stock is taken back with the same lines and true before the invoice is removed, while
        // its lines are still in hand; removing alone would leave the 600 in stock.
        await repo.UpdateStock(invoice.WarehouseID, invoice.Lines, true);
        await repo.RemoveAsync(invoice);
        // 600 posted minus 600 taken back gives 0.
        Assert.Equal(0, Stock(db, d.Raw, d.Cotton));
        Assert.DoesNotContain(await repo.GetIDsList(MainInvoiceType_Input.Purchases), x => x.ID == invoice.ID);
    }

    [Fact]
    public async Task Vendors_report_lists_purchases_and_returns_with_a_total_per_invoice_and_the_print_has_a_row_per_line()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var repo = scope.ServiceProvider.GetRequiredService<IMainInvoiceInPutRepository>();
        var d = await Create(db);
        var purchase = Input(d, MainInvoiceType_Input.Purchases, await repo.GetNewNo(MainInvoiceType_Input.Purchases), d.Raw, (d.Cotton, 100, null), (d.Poly, 50, null));
        var giveBack = Input(d, MainInvoiceType_Input.PurchaseReturn, await repo.GetNewNo(MainInvoiceType_Input.PurchaseReturn), d.Raw, (d.Cotton, 30, null));
        var opening = Input(d, MainInvoiceType_Input.FirstInventory, await repo.GetNewNo(MainInvoiceType_Input.FirstInventory), d.Raw, (d.Cotton, 7, null));
        // These are saved but never posted, because the vendor report is read from the invoices,
        // not from stock.
        await repo.AddRangeAsync(new[] { purchase, giveBack, opening });

        var rows = await repo.ReportInputFromVendors(new ReportInputFromVendorsFilter { VendorID = d.Customer.ID, FromDate = DateTime.Today, ToDate = DateTime.Today.AddDays(1) });

        // Total rows are told apart from line rows only by their type-name label.
        var totals = rows.Where(x => x.MainInvoiceTypeName == "الإجمالي").ToList();
        Assert.Equal(new decimal?[] { -30, 50, 100 }, rows.Except(totals).Select(x => x.Count).OrderBy(x => x));
        // One total per invoice, ordered by SortID: the purchase sums 100 + 50 = 150 and the
        // return gives -30.
        Assert.Equal(new decimal?[] { 150, -30 }, totals.OrderBy(x => x.SortID).Select(x => x.Count));
        // The return's total amount is 30 × price 2 = 60, shown negative.
        Assert.Equal(-60, totals.Single(x => x.MainInvoiceID == giveBack.ID).Total);
        // The opening-stock invoice has the same vendor and date but is left out of the vendor
        // report.
        Assert.DoesNotContain(rows, x => x.MainInvoiceID == opening.ID);
        var print = await repo.GetDetailsReportAsync(purchase.ID);
        Assert.Equal(2, print.Count);
        Assert.All(print, x => Assert.Equal(d.Raw.Name, x.WarehouseName));
    }

    [Fact]
    public async Task Sales_lower_stock_and_show_in_the_sales_report_frequent_customers_lots_for_sale_and_renumbering()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var input = scope.ServiceProvider.GetRequiredService<IMainInvoiceInPutRepository>();
        var repo = scope.ServiceProvider.GetRequiredService<IMainInvoiceOutPutRepository>();
        var d = await Create(db);
        // Opening stock of 100 yarn and 20 other yarn in the ready warehouse under the lot number
        // is what the sales draw from.
        var opening = Input(d, MainInvoiceType_Input.FirstInventory, await input.GetNewNo(MainInvoiceType_Input.FirstInventory), d.Ready, (d.Yarn, 100, d.Lot.No), (d.OtherYarn, 20, d.Lot.No));
        await input.AddAsync(opening);
        await input.UpdateStock(opening.WarehouseID, opening.Lines, false);
        // Lot numbers come back as strings, hence ToString.
        Assert.Contains(d.Lot.No.ToString(), await repo.GetLotIdListForSales());

        // The sale numbered 50 is dated tomorrow and the one numbered 60 today, so renumbering by
        // date has to swap their order.
        var sale = Output(d, MainInvoiceType_Output.Sales, 50, DateTime.Today.AddDays(1), (d.Yarn, 30), (d.OtherYarn, 20));
        var earlier = Output(d, MainInvoiceType_Output.Sales, 60, DateTime.Today, (d.Yarn, 70));
        var back = Output(d, MainInvoiceType_Output.SalesReturn, await repo.GetNewNo(MainInvoiceType_Output.SalesReturn), DateTime.Today, (d.Yarn, 5));
        foreach (var invoice in new[] { sale, earlier, back })
        {
            await repo.AddAsync(invoice);
            // Sales subtract from stock and the return adds back, so the flag is true for every
            // type except SalesReturn.
            await repo.UpdateStock(invoice.WarehouseID, invoice.Lines, invoice.Type != MainInvoiceType_Output.SalesReturn);
        }

        // Yarn: 100 − 30 − 70 + 5 = 5. Other yarn: 20 − 20 = 0.
        Assert.Equal(5, Stock(db, d.Ready, d.Yarn, d.Lot.No));
        Assert.Equal(0, Stock(db, d.Ready, d.OtherYarn, d.Lot.No));
        var filter = new SalesReportFilter { FromDate = DateTime.Today, ToDate = DateTime.Today.AddDays(2), VendorID = d.Customer.ID };
        var report = await repo.SalesReport(filter, ShowCustomerFild.No);
        // Four rows: two lines from the first sale, one from the earlier sale and one from the
        // return.
        Assert.Equal(4, report.Data.Count);
        // The return counts negative: 30 + 20 + 70 − 5 = 115.
        Assert.Equal(115, report.Data.Sum(x => x.Quantity));
        // With ShowCustomerFild.No the vendor is shown as number, " - ", name.
        Assert.All(report.Data, x => Assert.Equal(d.Customer.No + " - " + d.Customer.Name, x.VendorName));
        // The group for the yarn category and thread number 20 takes only the yarn lines, 30 + 70
        // − 5 = 95. Other yarn falls in a different group.
        Assert.Equal(95, report.DataGroping.Single(x => x.ItemCategoryName == d.YarnCategory.Name && x.ThreadNumber == "20").Quantity);
        filter.ItemID = d.OtherYarn.ID;
        // Filtering by item leaves only the single other-yarn line.
        Assert.Single((await repo.SalesReport(filter, ShowCustomerFild.Name)).Data);

        var customers = await repo.ReportMostFrequentCustomers(new ReportMostFrequentCustomersFilter { FromDate = DateTime.Today, ToDate = DateTime.Today.AddDays(2) }, ShowCustomerFild.Name);
        var customer = customers.Single(x => x.VendorID == d.Customer.ID);
        // The customer's net 115 units at price 10 gives 1150.
        Assert.Equal((115m, 1150m, d.Customer.Name), (customer.TotalQuantity, customer.TotalAmount, customer.VendorName));

        await repo.ReNumberInvoice(MainInvoiceType_Output.Sales);
        var numbers = await db.MainInvoice_OutPuts.AsNoTracking().Where(x => x.Type == MainInvoiceType_Output.Sales).OrderBy(x => x.No).Select(x => x.No).ToListAsync();
        // After renumbering, the sales numbers run 1..n with no gaps. This covers every sales
        // invoice in the shared database, not only this test's.
        Assert.Equal(Enumerable.Range(1, numbers.Count).Select(x => (long)x), numbers);
        // The invoice dated today now has a lower number than the one dated tomorrow, although it
        // was saved with 60 against 50.
        Assert.True(db.MainInvoice_OutPuts.AsNoTracking().Single(x => x.ID == earlier.ID).No < db.MainInvoice_OutPuts.AsNoTracking().Single(x => x.ID == sale.ID).No);
        Assert.Equal(2, (await repo.GetDetailsReportAsync(sale.ID)).Count);
    }

    [Fact]
    public async Task Manufacturing_moves_raw_items_into_the_lot_output_and_reversing_restores_the_stock()
    {
        using var scope = _fx.CreateScope();
        var sp = scope.ServiceProvider;
        var db = sp.GetRequiredService<AppDbContext>();
        var repo = sp.GetRequiredService<IManufacturingInvoiceRepository>();
        var d = await Create(db);

        var invoice = await Produce(sp, d, 200);

        // Producing 200 took 120 of the 600 cotton and 80 of the 400 polyester.
        Assert.Equal(480, Stock(db, d.Raw, d.Cotton, d.Lot.No));
        Assert.Equal(320, Stock(db, d.Raw, d.Poly, d.Lot.No));
        Assert.Equal(200, Stock(db, d.Ready, d.Yarn, d.Lot.No));
        var loaded = await repo.GetOneManufacturingInvoiceWithDetailsAsync(invoice.ID);
        Assert.Equal((d.Lot.No.ToString(), d.Yarn.FullName), (loaded.LotNo, loaded.manufacturingInvoiceLines.Single().ItemName));

        // Recomputing the lot's manufacturing leaves stock where posting left it; it does not
        // consume a second time.
        await repo.ReUpdateManufactoringInvoiceByLot(d.Lot.ID);
        Assert.Equal(480, Stock(db, d.Raw, d.Cotton, d.Lot.No));
        await repo.ReInsertManufacturingStockTransaction();
        // Rebuilding the manufacturing stock transactions gives three rows for this invoice, as
        // many as the two raw items consumed plus the one yarn line.
        Assert.Equal(3, db.ManufacturingStockTransactions.Count(x => x.ManufacturingInvoiceID == invoice.ID));

        // Reversal returns the raw items, removes the produced yarn and deletes the invoice's
        // stock transactions.
        await repo.ReverseStock(invoice.ID);
        Assert.Equal(600, Stock(db, d.Raw, d.Cotton, d.Lot.No));
        Assert.Equal(400, Stock(db, d.Raw, d.Poly, d.Lot.No));
        Assert.Equal(0, Stock(db, d.Ready, d.Yarn, d.Lot.No));
        Assert.False(db.ManufacturingStockTransactions.Any(x => x.ManufacturingInvoiceID == invoice.ID));
    }

    [Fact]
    public async Task Manufacturing_totals_by_item_and_by_lot()
    {
        using var scope = _fx.CreateScope();
        var sp = scope.ServiceProvider;
        var db = sp.GetRequiredService<AppDbContext>();
        var repo = sp.GetRequiredService<IManufacturingInvoiceRepository>();
        var d = await Create(db);
        var invoice = await Produce(sp, d, 200);
        // The manufacturing filters take DateOnly, unlike the DateTime the invoices are saved
        // with.
        var today = DateOnly.FromDateTime(DateTime.Today);

        var items = await repo.GetTotalManufactoringItems(new Filter { FromDate = today, ToDate = today, LotID = d.Lot.ID });
        var item = Assert.Single(items);
        Assert.Equal((invoice.No, d.Lot.No, 200m, d.YarnCategory.Name), (item.InvoiceNo, item.LotNo, item.Count, item.CategoryName));
        // The same filter one day later finds nothing, so the date bounds are applied.
        Assert.Empty(await repo.GetTotalManufactoringItems(new Filter { FromDate = today.AddDays(1), ToDate = today.AddDays(1), LotID = d.Lot.ID }));

        var lot = (await repo.GetTotalManufactoringLots(new Filter_ManufactoringLots { FromDate = today, ToDate = today, WarehouseID = d.Raw.ID })).Single(x => x.LotID == d.Lot.ID);
        // The lot consumed 200 and produced 200, and its current balance is the 1000 bought minus
        // 200 used. A null EndDate means the lot is still open.
        Assert.Equal(("60/40", 200m, 200m, 800m, (DateOnly?)null), (lot.MixingRatio, lot.QuantityMaterialsUsed, lot.ProductionQuantity, lot.CurrentBalance, lot.EndDate));
        Assert.Single((await repo.GetDetailsReportAsync(invoice.ID)), x => x.LotNo == d.Lot.No && x.Quantity == 200);
    }

    [Fact]
    public async Task A_mixing_ratio_off_from_the_lot_is_reported()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var repo = scope.ServiceProvider.GetRequiredService<IManufacturingInvoiceRepository>();
        var d = await Create(db);

        // Asking about yarn and other yarn gives one message, and it names the item that does not
        // belong to the lot's mix.
        var messages = await repo.CheckInvoiceMixingRatio(d.Lot.ID, new List<Guid> { d.Yarn.ID, d.OtherYarn.ID });

        Assert.Contains(d.OtherYarn.FullName, Assert.Single(messages));
        // An item list that fits the lot gives no messages.
        Assert.Empty(await repo.CheckInvoiceMixingRatio(d.Lot.ID, new List<Guid> { d.Yarn.ID }));
    }

    [Fact]
    public async Task A_transfer_moves_stock_between_warehouses()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var input = scope.ServiceProvider.GetRequiredService<IMainInvoiceInPutRepository>();
        var repo = scope.ServiceProvider.GetRequiredService<ITransparent_invoiceRepository>();
        var d = await Create(db);
        // Stock is bought under the lot number because the transfer lines move stock of that
        // operating number.
        var purchase = Input(d, MainInvoiceType_Input.Purchases, await input.GetNewNo(MainInvoiceType_Input.Purchases), d.Raw, (d.Cotton, 100, d.Lot.No), (d.Poly, 50, d.Lot.No));
        await input.AddAsync(purchase);
        await input.UpdateStock(purchase.WarehouseID, purchase.Lines, false);

        var no = await repo.GetNewNo();
        var transfer = new Transparent_invoice { No = no, Date = DateTime.Today, WarehouseFromID = d.Raw.ID, WarehouseToID = d.Pack.ID, CurrencyID = d.Currency.ID,
            Lines = new List<Transparent_invoiceLine> { new() { ItemID = d.Cotton.ID, Quantity = 40, OperatingNO = d.Lot.No }, new() { ItemID = d.Poly.ID, Quantity = 50, OperatingNO = d.Lot.No } } };
        await repo.AddAsync(transfer);
        // A transfer is posted twice: subtracted from the source warehouse and added to the
        // destination, with the same lines each time.
        await repo.UpdateStock(transfer.WarehouseFromID, transfer.Lines, true);
        await repo.UpdateStock(transfer.WarehouseToID, transfer.Lines, false);

        // Cotton 100 − 40 = 60 stays and 40 arrives. All 50 polyester moves, leaving 0 behind.
        Assert.Equal((60m, 40m, 0m, 50m), (Stock(db, d.Raw, d.Cotton, d.Lot.No), Stock(db, d.Pack, d.Cotton, d.Lot.No), Stock(db, d.Raw, d.Poly, d.Lot.No), Stock(db, d.Pack, d.Poly, d.Lot.No)));
        Assert.Equal(no + 1, await repo.GetNewNo());
        var loaded = await repo.GetOneTransparentInvoiceWithDetailsAsync(transfer.ID);
        Assert.Equal((d.Raw.Name, d.Pack.Name, 2), (loaded.WarehouseFromName, loaded.WarehouseToName, loaded.Lines.Count));
        Assert.All(await repo.GetDetailsReportAsync(transfer.ID), x => Assert.Equal(d.Pack.Name, x.WarehouseToName));
    }

    [Fact]
    public async Task A_settlement_moves_a_lots_raw_material_into_the_perished_warehouse_after_a_stock_check()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var input = scope.ServiceProvider.GetRequiredService<IMainInvoiceInPutRepository>();
        var repo = scope.ServiceProvider.GetRequiredService<IPershiedSettlementInvoiceRepository>();
        var d = await Create(db);
        var purchase = Input(d, MainInvoiceType_Input.Purchases, await input.GetNewNo(MainInvoiceType_Input.Purchases), d.Raw, (d.Cotton, 100, d.Lot.No));
        await input.AddAsync(purchase);
        await input.UpdateStock(purchase.WarehouseID, purchase.Lines, false);

        // Cotton 30 is covered by the 100 bought; polyester 1 has no stock at all.
        var wanted = new List<ManufacturingItemInputIDsDto> { new() { ItemID = d.Cotton.ID, TotalQuantity = 30 }, new() { ItemID = d.Poly.ID, TotalQuantity = 1 } };
        // Guid.Empty means no saved invoice, so nothing is credited back, and only polyester is
        // reported short.
        Assert.Equal(d.Poly.FullName, Assert.Single(await repo.CheckStockForSettelment(wanted, Guid.Empty, d.Raw.ID, d.Lot.No)).ItemMame);

        var invoice = new PershiedSettlementInvoice { No = await repo.GetNewNo(), LotID = d.Lot.ID, Date = DateTime.Today, RawWarehouseID = d.Raw.ID, PershiedWarehouseID = d.Perished.ID,
            RawMaterials = new List<PershiedRawMaterials> { new() { ItemID = d.Cotton.ID, Quantity = 30 } },
            PershiedMaterials = new List<PershiedMaterials> { new() { ItemID = d.Cotton.ID, Quantity = 30 } } };
        await repo.AddAsync(invoice);
        // Raw materials leave the raw warehouse and the perished materials enter the perished one,
        // both under the lot number.
        await repo.UpdateStock(invoice.RawWarehouseID, d.Lot.No, invoice.RawMaterials.ToList(), true);
        await repo.UpdateStock(invoice.PershiedWarehouseID, d.Lot.No, invoice.PershiedMaterials.ToList(), false);

        // 100 − 30 = 70 remain raw and 30 are now perished.
        Assert.Equal((70m, 30m), (Stock(db, d.Raw, d.Cotton, d.Lot.No), Stock(db, d.Perished, d.Cotton, d.Lot.No)));
        // Checking an edit of the saved invoice gives its own 30 back: 70 in stock + 30 covers 100, not 101.
        wanted = new List<ManufacturingItemInputIDsDto> { new() { ItemID = d.Cotton.ID, TotalQuantity = 100 } };
        Assert.Empty(await repo.CheckStockForSettelment(wanted, invoice.ID, d.Raw.ID, d.Lot.No));
        wanted[0].TotalQuantity = 101;
        // 70 + 30 is still one short of 101, so cotton is reported.
        Assert.Single(await repo.CheckStockForSettelment(wanted, invoice.ID, d.Raw.ID, d.Lot.No));
        // The print yields a single header row for the invoice, with its raw and perished lines
        // nested inside it.
        var print = Assert.Single(await repo.GetPrintingReport(invoice.ID));
        Assert.Equal((d.Lot.No, d.Perished.Name, 1, 1), (print.LotNo, print.PershiedWarehouseName, print.RawMaterials.Count, print.PershiedMaterials.Count));
        Assert.Equal(d.Lot.ID, (await repo.GetOne(invoice.ID)).LotID);
    }

    [Fact]
    public async Task A_spare_part_sale_lowers_the_stock_of_its_production_date_and_a_return_puts_it_back()
    {
        using var scope = _fx.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var repo = scope.ServiceProvider.GetRequiredService<ISalesInvoiceSparePartRepository>();
        var d = await Create(db);
        // The part and its category are created together through navigation properties in one
        // save.
        var part = new SparePart { Name = "Belt", No = 1, Category = new SparePartCategory { Name = "Belts" } };
        DateTime older = DateTime.Today.AddYears(-1), newer = DateTime.Today;
        // Two stock rows for the same part and warehouse, told apart only by production date: 5
        // older and 8 newer.
        db.AddRange(part,
            new SparePartStock { SparePart = part, WarehouseID = d.Pack.ID, ProductionDate = older, Count = 5 },
            new SparePartStock { SparePart = part, WarehouseID = d.Pack.ID, ProductionDate = newer, Count = 8 });
        await db.SaveChangesAsync();
        // Reads untracked, so each call returns the database value rather than an entity cached in
        // this context.
        decimal Count(DateTime date) => db.SparePartStock.AsNoTracking().Single(x => x.SparePartID == part.ID && x.ProductionDate == date).Count;

        // Taken before the sale so the test can show later that saving a sale does not advance the
        // return sequence.
        var returnNo = await repo.GetNewNo(SalesInvoiceSparePartType.SalesReturn);
        var sale = new SalesInvoiceSparePart { No = await repo.GetNewNo(SalesInvoiceSparePartType.Sales), Type = SalesInvoiceSparePartType.Sales, Date = DateTime.Today,
            WarehouseID = d.Pack.ID, CurrencyID = d.Currency.ID, VendorID = d.Customer.ID,
            Lines = new List<SalesInvoiceLineSparePart> { new() { SparePartID = part.ID, Count = 3, ProductionDate = newer }, new() { SparePartID = part.ID, Count = 2, ProductionDate = newer } } };
        await repo.AddAsync(sale);
        await repo.UpdateStock(sale.WarehouseID, sale.Lines, true);
        // Saved after posting so the untracked reads that follow see the new counts.
        await db.SaveChangesAsync();

        // Only the newer row drops, 8 − 5 = 3; the older stays at 5.
        Assert.Equal((5m, 3m), (Count(older), Count(newer)));
        // The two lines for the same part come back merged as one line of 5.
        Assert.Equal(5, Assert.Single(await repo.GetOneSalesInvoiceLines(sale.ID)).Count);
        Assert.Equal(returnNo, await repo.GetNewNo(SalesInvoiceSparePartType.SalesReturn));
        Assert.Equal(sale.No + 1, await repo.GetNewNo(SalesInvoiceSparePartType.Sales));
        // The details view still keeps both saved lines.
        Assert.Equal(2, (await repo.GetOneSalesInvoiceWithDetailsAsync(sale.ID)).Lines.Count);

        // Posting a return with false adds one unit to the older production date only: 5 + 1 = 6.
        await repo.UpdateStock(sale.WarehouseID, new[] { new SalesInvoiceLineSparePart { SparePartID = part.ID, Count = 1, ProductionDate = older } }, false);
        await db.SaveChangesAsync();
        Assert.Equal((6m, 3m), (Count(older), Count(newer)));
    }
}
