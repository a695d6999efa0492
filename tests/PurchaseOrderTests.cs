/*
 * Exercises the purchase-order repository against the class fixture's database, with each test in
 * its own scope. The shared helper saves two parts, a vendor and a warehouse, then an approved
 * two-line order, and then an entry note receiving part of line A. The tests read that one order
 * back through the follow-up, posting, open-line, edit and print queries. They check how received
 * counts cap later entry notes and line deletion, and how deleting or adding receipts moves every
 * view. Each test passes its own name, so its rows differ from those other tests leave in the same
 * database.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Tests.Support;
using Xunit;

public class PurchaseOrderTests : IClassFixture<DbFixture>
{
    private readonly DbFixture _fixture;
    public PurchaseOrderTests(DbFixture fixture) => _fixture = fixture;

    /// <summary>
    /// Holds the IDs and number of what the helper saved, so tests filter by them without reloading
    /// the entities.
    /// </summary>
    private record Order(Guid ID, long No, Guid VendorID, Guid LineA, Guid LineB, Guid PartA, Guid PartB, Guid EntryNoteID);

    /// <summary>
    /// An approved order of two lines (10 of A, 4 of B) from a new vendor; an entry note has
    /// received 6 of A against it.
    /// </summary>
    private async Task<Order> OrderPartlyReceived(IServiceProvider sp, string name)
    {
        var db = sp.GetRequiredService<AppDbContext>();
        var repo = sp.GetRequiredService<IPurchaseOrderRepository>();
        var category = new SparePartCategory { Name = name };
        var a = new SparePart { Name = name + " bearing", No = 1, Category = category };
        var b = new SparePart { Name = name + " belt", No = 2, Category = category };
        var vendor = new Vendor { Name = name + " vendor", IsVendor = true };
        var warehouse = new Warehouse { Name = name + " store" };
        db.AddRange(a, b, vendor, warehouse);
        // Saved first, so the parts and the vendor have IDs before the order lines refer to them
        // by ID.
        await db.SaveChangesAsync();

        var lineA = new PurchaseOrderLines { SparePartID = a.ID, Count = 10, Price = 5, TotalAmount = 50, VendorID = vendor.ID, Status = PurchaseOrderStatus.Approve };
        var lineB = new PurchaseOrderLines { SparePartID = b.ID, Count = 4, Price = 2.5m, TotalAmount = 10, VendorID = vendor.ID, Status = PurchaseOrderStatus.Approve };
        // GetNewNo is read before AddAsync, so the print test can expect the next call to return
        // this number plus one.
        var order = new PurchaseOrder { No = await repo.GetNewNo(), Date = DateTime.Now, Notes = name, Lines = new List<PurchaseOrderLines> { lineA, lineB } };
        Assert.True(await repo.AddAsync(order));

        // The note's only line points at order line A through PurchaseOrderLineID. It is built
        // after AddAsync, so lineA.ID is read once the order is saved. Line B gets no receipt.
        var note = new EntryNote
        {
            No = 1, Date = DateTime.Now, Type = EntryNoteType.WithPO, WarehouseID = warehouse.ID, VendorID = vendor.ID,
            CurrencyID = (await db.Currency.FirstAsync()).ID, CurrencyEqual = 1,
            EntryNoteLines = new List<EntryNoteLines> { new() { SparePartID = a.ID, Count = 6, Price = 5, Total = 30, PurchaseOrderLineID = lineA.ID } }
        };
        db.EntryNotes.Add(note);
        await db.SaveChangesAsync();
        return new Order(order.ID, order.No, vendor.ID, lineA.ID, lineB.ID, a.ID, b.ID, note.ID);
    }

    /// <summary>
    /// The date range is today because the helper dates the order DateTime.Now, and OrderNo keeps
    /// other tests' orders out of the rows.
    /// </summary>
    private static EditPurchaseOrderFilter Filter(Order o, PurchaseOrderExecution execution = PurchaseOrderExecution.All) => new()
    { FromDate = DateTime.Today, ToDate = DateTime.Today, Status = -1, OrderNo = o.No, Execution = execution };

    [Fact]
    public async Task Follow_up_shows_received_and_remaining_and_the_open_lines_are_offered_to_post()
    {
        using var scope = _fixture.CreateScope();
        var o = await OrderPartlyReceived(scope.ServiceProvider, "Follow");
        // A second entry note brings A to 8 of 10.
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var first = await db.EntryNotes.FindAsync(o.EntryNoteID);
        // This second note takes 2 more of A against line A, so A stands at 6 + 2 = 8 received.
        var second = new EntryNote { No = 2, Date = DateTime.Now, Type = EntryNoteType.WithPO, WarehouseID = first.WarehouseID, VendorID = o.VendorID, CurrencyID = first.CurrencyID,
            EntryNoteLines = new List<EntryNoteLines> { new() { SparePartID = o.PartA, Count = 2, Price = 5, Total = 10, PurchaseOrderLineID = o.LineA } } };
        db.EntryNotes.Add(second);
        await db.SaveChangesAsync();
        var repo = scope.ServiceProvider.GetRequiredService<IPurchaseOrderRepository>();

        var rows = await repo.GetPurchaseOrderFollowUp(Filter(o));
        // There are three rows because A has one row per receiving note line (6 and 2) and B has
        // one row with no receipt.
        Assert.Equal(3, rows.Count);
        var a = rows.Where(x => x.SparePartID == o.PartA).ToList();
        // A's rows add up to 8 received, and the largest TotalExecutePercent among them is 8 / 10
        // = 0.8.
        Assert.Equal((8m, 0.8m), (a.Sum(x => x.EnrtyCount.Value), a.Max(x => x.TotalExecutePercent.Value)));
        // OdrderCount is the ordered count, 10, repeated on A's rows, so 10 minus the 8 received
        // leaves 2 due.
        Assert.Equal(2m, a[0].OdrderCount - a.Sum(x => x.EnrtyCount));
        var b = rows.Single(x => x.SparePartID == o.PartB);
        Assert.Null(b.EnrtyNo);
        Assert.Equal(4m, b.OdrderCount);
        // Neither line is fully received, so the Incomplete filter keeps all three rows and the
        // Complete filter returns none.
        Assert.Equal(3, (await repo.GetPurchaseOrderFollowUp(Filter(o, PurchaseOrderExecution.Incomplete))).Count);
        Assert.Empty(await repo.GetPurchaseOrderFollowUp(Filter(o, PurchaseOrderExecution.Complete)));

        // The vendor is new, so this posting list holds only this order's lines. Each line is
        // checked as (ID, ordered, executed): A is (10, 8) and B is (4, 0), and sorting by
        // SparePartNo puts A, No 1, first.
        var post = await repo.GetListToPost(new PurchaseOrderPostListFilter { Status = (int)PurchaseOrderStatus.Approve, VendorID = o.VendorID });
        Assert.Equal(new[] { (o.LineA, 10m, 8m), (o.LineB, 4m, 0m) },
            post.OrderBy(x => x.SparePartNo).Select(x => (x.ID, x.Count.Value, x.Exexcuted)));

        // The open line for A from this vendor reports the 2 still due, together with the order's
        // number.
        var open = await repo.GetOrderIDForSparePart(o.PartA, o.VendorID);
        Assert.Equal((o.LineA, o.No, 2m), (open.ID, open.No, open.Count));

        // Both lines are offered for editing, and the two ID lists are sorted so the row order
        // does not matter.
        var edit = await repo.GetListToEdit(Filter(o));
        Assert.Equal(new[] { o.LineA, o.LineB }.OrderBy(x => x), edit.Select(x => x.LineID).OrderBy(x => x));

        // Deleting the second note gives its 2 back to the order everywhere.
        Assert.True(await scope.ServiceProvider.GetRequiredService<IEntryNoteRepository>().RemoveAsync(second));
        // With the second note gone, A's received total falls back to 6 in the follow-up.
        Assert.Equal(6m, (await repo.GetPurchaseOrderFollowUp(Filter(o))).Where(x => x.SparePartID == o.PartA).Sum(x => x.EnrtyCount.Value));
        // The posting list's executed count for A also drops back to 6.
        Assert.Equal(6m, (await repo.GetListToPost(new PurchaseOrderPostListFilter { Status = -1, VendorID = o.VendorID })).Single(x => x.ID == o.LineA).Exexcuted);
        // A new note may again take the remaining 10 - 6 = 4, so the check returns no refusal.
        Assert.Empty(await repo.CheckPurchaseOrder(Guid.Empty, new() { new() { PurchaseOrderLineID = o.LineA, SparePartID = o.PartA, Count = 4 } }));

        // Received in full, A is no longer offered.
        db.EntryNoteLines.Add(new EntryNoteLines { HeaderID = o.EntryNoteID, SparePartID = o.PartA, Count = 4, Price = 5, Total = 20, PurchaseOrderLineID = o.LineA });
        // Adding 4 more to the first note brings A to 6 + 4 = 10 of 10.
        await db.SaveChangesAsync();
        // A fully received line leaves no open order for A, so the lookup returns null.
        Assert.Null(await repo.GetOrderIDForSparePart(o.PartA, o.VendorID));
        Assert.Equal(new[] { o.LineB }, (await repo.GetListToPost(new PurchaseOrderPostListFilter { Status = -1, VendorID = o.VendorID })).Select(x => x.ID));
        Assert.Equal(new Guid?[] { o.PartA }, (await repo.GetPurchaseOrderFollowUp(Filter(o, PurchaseOrderExecution.Complete))).Select(x => x.SparePartID).Distinct());
    }

    [Fact]
    public async Task Entry_note_asking_more_than_ordered_is_refused_and_received_lines_cannot_be_deleted()
    {
        using var scope = _fixture.CreateScope();
        var o = await OrderPartlyReceived(scope.ServiceProvider, "Check");
        var repo = scope.ServiceProvider.GetRequiredService<IPurchaseOrderRepository>();

        // A new note may take the 4 still due on A; 5 is refused.
        var refused = await repo.CheckPurchaseOrder(Guid.Empty, new() { new() { PurchaseOrderLineID = o.LineA, SparePartID = o.PartA, Count = 5 } });
        // With Guid.Empty as the note ID, all 6 already received count, so 10 - 6 = 4 is allowed.
        // Asking 5 gives one refusal naming part A, and its message carries that 4.
        Assert.Equal(o.PartA, Assert.Single(refused).SparePartID);
        Assert.Contains("4", refused[0].Msg);
        Assert.Empty(await repo.CheckPurchaseOrder(Guid.Empty, new() { new() { PurchaseOrderLineID = o.LineA, SparePartID = o.PartA, Count = 4 } }));
        // The note that received 6 may be edited up to the whole 10, not beyond.
        Assert.Empty(await repo.CheckPurchaseOrder(o.EntryNoteID, new() { new() { PurchaseOrderLineID = o.LineA, SparePartID = o.PartA, Count = 10 } }));
        // With the note's own ID, its 6 are left out of the received total. That allows up to 10,
        // so 11 gives exactly one refusal.
        Assert.Single(await repo.CheckPurchaseOrder(o.EntryNoteID, new() { new() { PurchaseOrderLineID = o.LineA, SparePartID = o.PartA, Count = 11 } }));

        // A received line may not be dropped nor cut below what was received; B may go.
        Assert.NotEmpty(await repo.CheckLinesForDeletion(o.ID, new() { new() { LineID = o.LineB, SparePartID = o.PartB, Count = 4 } }));
        // The list passed holds the lines kept. Leaving A out, when 6 of it were received, returns
        // a message. Keeping A at 5 is below the 6 received and fails too.
        Assert.NotEmpty(await repo.CheckLinesForDeletion(o.ID, new() { new() { LineID = o.LineA, SparePartID = o.PartA, Count = 5 } }));
        // Keeping A at exactly its 6 received passes with an empty string, and B is dropped freely
        // because nothing was received on it.
        Assert.Equal("", await repo.CheckLinesForDeletion(o.ID, new() { new() { LineID = o.LineA, SparePartID = o.PartA, Count = 6 } }));
    }

    [Fact]
    public async Task Print_rows_carry_both_lines_with_the_header_and_the_order_loads_with_its_lines()
    {
        using var scope = _fixture.CreateScope();
        var o = await OrderPartlyReceived(scope.ServiceProvider, "Print");
        var repo = scope.ServiceProvider.GetRequiredService<IPurchaseOrderRepository>();

        // The print rows come one per order line. Each carries the saved count and the line total
        // (50 and 10), alongside the header's number, notes and vendor name.
        var rows = await repo.GetDetailsReportAsync(o.ID);
        Assert.Equal(new[] { ("Print bearing", 10m, 50m), ("Print belt", 4m, 10m) },
            rows.OrderBy(x => x.SparePartNo).Select(x => (x.SparePartName, x.Count, x.TotalAmount)));
        Assert.All(rows, x => Assert.Equal((o.No, "Print", "Print vendor"), (x.No, x.Note, x.VendorName)));

        var order = await repo.GetOneAsync(o.ID);
        Assert.Equal(2, order.Lines.Count);
        // The helper used the number GetNewNo gave, so the next call must return that number plus
        // one.
        Assert.Equal(o.No + 1, await repo.GetNewNo());
    }
}
