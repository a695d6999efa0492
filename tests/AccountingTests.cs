/*
 * Runs the accounting services, resolved from a fixture scope, against one shared database: the
 * chart of accounts, manual journal entries, syncing purchase, sales and exit documents into
 * entries, cheques, currency revaluation, account statements, and the trial balance, income,
 * balance-sheet and cash-flow reports. Each test builds its accounts with NewAccount or the
 * account repository and posts entries built by Entry. It then asserts on CurrentBalance read back
 * through Balance, which holds debits minus credits over posted lines. Tests share the static
 * number counter and keep no cleanup, so each relies on its own accounts and period rather than an
 * empty database.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface.Accounting;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Tests.Support;
using Xunit;

/// <summary>
/// Accounting jobs through the start's services on PostgreSQL. Each test makes its own accounts
/// (numbers from 900000 up, clear of the seeded chart) and dates in its own year.
/// </summary>
public class AccountingTests : IClassFixture<DbFixture>
{
    private readonly DbFixture _fixture;
    /// <summary>
    /// Every test in the class shares this counter through Interlocked.Increment, so the first
    /// NewAccount call gets 900001 and two concurrent calls never receive the same number.
    /// </summary>
    private static long _nextNo = 900000;
    public AccountingTests(DbFixture fixture) => _fixture = fixture;

    private T Get<T>(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Writes the account straight through the DbContext instead of IAccountRepository, so no
    /// parent, level or number rules run; the account is flagged IsSub and can be tied to a
    /// currency, as the revaluation test does.
    /// </summary>
    private static async Task<Account> NewAccount(AppDbContext db, string name, AccountType type, FinalAccountType final, Guid? currencyId = null)
    {
        var account = new Account { Name = name, No = Interlocked.Increment(ref _nextNo), Type = type, FinalAccountType = final, IsSub = true, CurrencyId = currencyId };
        db.Accounts.Add(account);
        await db.SaveChangesAsync();
        return account;
    }

    /// <summary>
    /// Builds an unsaved posted daily entry at rate 1 whose lines keep the tuple order; line
    /// indexes and the entry number are left for the journal repository to assign, as the
    /// manual-entry test checks.
    /// </summary>
    private static JournalEntry Entry(DateTime date, string text, params (Account Account, decimal Debit, decimal Credit)[] lines) => new()
    {
        Date = date,
        Description = text,
        JournalEntryType = JournalEntryType.Daily,
        Status = JournalEntryStatus.Posted,
        ExchangeRate = 1,
        Lines = lines.Select(l => new JournalEntryLine { AccountId = l.Account.ID, Debit = l.Debit, Credit = l.Credit }).ToList()
    };

    /// <summary>
    /// AsNoTracking forces a fresh read, so the returned CurrentBalance is the value the services
    /// stored, not one cached on an entity this context already tracks.
    /// </summary>
    private static async Task<decimal> Balance(AppDbContext db, Account account) =>
        (await db.Accounts.AsNoTracking().SingleAsync(a => a.ID == account.ID)).CurrentBalance;

    [Fact]
    public async Task Chart_of_accounts_numbers_levels_and_guards()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var accounts = Get<IAccountRepository>(scope);
        var journal = Get<IJournalRepository>(scope);
        // Children of root 980 are numbered by appending a two-digit sequence, so the first free
        // number is 98001 and, once the child exists, 98002.
        var root = await accounts.CreateAccount(new Account { Name = "Root A", No = 980, Type = AccountType.Asset, FinalAccountType = FinalAccountType.Main });
        Assert.Equal(98001, await accounts.GetNextAccountNo(root.ID));
        var child = await accounts.CreateAccount(new Account { Name = "Child A", No = 98001, ParentAccountId = root.ID, IsSub = true, Type = AccountType.Asset, FinalAccountType = FinalAccountType.Main });
        // A top-level account sits at level 1 and each step down from a parent adds one.
        Assert.Equal((1, 2), (root.Level, child.Level));
        Assert.Equal(98002, await accounts.GetNextAccountNo(root.ID));
        Assert.True(await accounts.CheckAccountNoExists(98001));
        // Passing the child's own ID leaves it out of the check, which lets an edit keep its own
        // number without counting as a duplicate.
        Assert.False(await accounts.CheckAccountNoExists(98001, child.ID));
        Assert.Equal(new[] { "Child A" }, (await accounts.SearchAccounts("Child A", IsSub: true)).Select(a => a.Name));
        // A second account with a number already in use is refused at creation.
        await Assert.ThrowsAsync<InvalidOperationException>(() => accounts.CreateAccount(new Account { Name = "Twin", No = 98001 }));

        // A stale row version is refused; the current one saves.
        var stale = (await accounts.GetAccountById(child.ID)).RowVersion;
        // This update carries the row version just read, so it succeeds and the stored version
        // changes; sending the same value again on the next call is then stale and refused.
        await accounts.UpdateAccount(child.ID, new Account { Name = "Child A2", No = 98001, ParentAccountId = root.ID, IsSub = true, RowVersion = stale });
        await Assert.ThrowsAsync<InvalidOperationException>(() => accounts.UpdateAccount(child.ID, new Account { Name = "Child A3", No = 98001, ParentAccountId = root.ID, RowVersion = stale }));
        // Drops whatever the refused update left tracked, so later saves in this scope start from
        // the stored rows.
        db.ChangeTracker.Clear();

        // Moving an account under another parent relevels its children too.
        var branch = await accounts.CreateAccount(new Account { Name = "Branch A", No = 981, Type = AccountType.Asset, FinalAccountType = FinalAccountType.Main });
        var leaf = await accounts.CreateAccount(new Account { Name = "Leaf A", No = 98101, ParentAccountId = branch.ID, Type = AccountType.Asset, FinalAccountType = FinalAccountType.Main });
        // Branch moves under root from level 1 to level 2, and its existing child leaf follows
        // from level 2 to level 3.
        await accounts.UpdateAccount(branch.ID, new Account { Name = "Branch A", No = 98002, ParentAccountId = root.ID, FinalAccountType = FinalAccountType.Main });
        Assert.Equal(3, (await db.Accounts.AsNoTracking().SingleAsync(a => a.ID == leaf.ID)).Level);

        var other = await NewAccount(db, "Other A", AccountType.Equity, FinalAccountType.Main);
        // Gives child a posted journal line so it counts as used.
        await journal.CreateEntry(Entry(new DateTime(2038, 1, 1), "used", (child, 5, 0), (other, 0, 5)));
        // Root still has sub-accounts and child carries the line above, so neither delete goes
        // through; an account with neither is deleted and then reads back as null.
        await Assert.ThrowsAsync<InvalidOperationException>(() => accounts.DeleteAccount(root.ID));
        await Assert.ThrowsAsync<InvalidOperationException>(() => accounts.DeleteAccount(child.ID));
        var unused = await NewAccount(db, "Unused A", AccountType.Asset, FinalAccountType.Main);
        Assert.True(await accounts.DeleteAccount(unused.ID));
        Assert.Null(await accounts.GetAccountById(unused.ID));
    }

    [Fact]
    public async Task Manual_entry_posts_balances_is_edited_and_deleted()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var journal = Get<IJournalRepository>(scope);
        var cash = await NewAccount(db, "Cash J", AccountType.Asset, FinalAccountType.Main);
        var capital = await NewAccount(db, "Capital J", AccountType.Equity, FinalAccountType.Main);

        var first = await journal.CreateEntry(Entry(new DateTime(2030, 1, 5), "capital", (cash, 1000, 0), (capital, 0, 1000)));
        var second = await journal.CreateEntry(Entry(new DateTime(2030, 1, 6), "more", (cash, 250, 0), (capital, 0, 250)));
        // Cash is 1000 + 250 = 1250 and capital is −(1000 + 250) = −1250, debits minus credits
        // over both posted entries.
        Assert.Equal(1250, await Balance(db, cash));
        Assert.Equal(-1250, await Balance(db, capital));
        // Daily entries are numbered in sequence, and GetNewNo offers the number after the last
        // one.
        Assert.Equal(second.No, first.No + 1);
        Assert.Equal(second.No + 1, await journal.GetNewNo(JournalEntryType.Daily));
        // The repository numbers the lines from 1 in the order they were given.
        Assert.Equal(new[] { 1, 2 }, (await journal.GetEntryById(first.ID)).Lines.Select(l => l.LineIndex));

        // Updating replaces the old amounts instead of adding to them: cash becomes 1000 + 400 =
        // 1400, not 1650.
        await journal.UpdateEntry(second.ID, Entry(new DateTime(2030, 1, 6), "more", (cash, 400, 0), (capital, 0, 400)));
        Assert.Equal(1400, await Balance(db, cash));
        var listed = await journal.GetEntries(new DateTime(2030, 1, 1), new DateTime(2030, 12, 31), JournalEntryType.Daily);
        // Listing the year returns both entries, first before second.
        Assert.Equal(new[] { first.ID, second.ID }, listed.Select(e => e.ID));
        Assert.Contains(await journal.GetIDsList(JournalEntryType.Daily), x => x.ID == second.ID && x.No == second.No);

        Assert.True(await journal.DeleteEntry(second.ID));
        // The repeated delete reports false because the entry is already gone, and the balances
        // fall back to the first entry alone.
        Assert.False(await journal.DeleteEntry(second.ID));
        Assert.Equal(1000, await Balance(db, cash));
        Assert.Equal(-1000, await Balance(db, capital));

        // Only posted entries count in the balance.
        var draft = Entry(new DateTime(2031, 1, 5), "draft", (cash, 70, 0), (capital, 0, 70));
        // Same amounts as a posted entry, but as a draft it leaves cash at 1000.
        draft.Status = JournalEntryStatus.Draft;
        await journal.CreateEntry(draft);
        Assert.Equal(1000, await Balance(db, cash));
    }

    [Fact]
    public async Task Purchase_invoice_sync_posts_replaces_and_removes_its_entry()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var journal = Get<IJournalRepository>(scope);
        var vendor = await NewAccount(db, "Vendor P", AccountType.Liability, FinalAccountType.Main);
        var stock = await NewAccount(db, "Stock P", AccountType.Asset, FinalAccountType.Main);
        var discount = await NewAccount(db, "Discount P", AccountType.Revenue, FinalAccountType.Expense);
        // The warehouse is saved first so the invoice can refer to it by WarehouseID.
        var warehouse = new Warehouse { Name = "Sync store" };
        db.Warehouse.Add(warehouse);
        await db.SaveChangesAsync();
        // A credit purchase of 500 with a discount of 20, netting 480; the three account IDs on
        // the header are the accounts the sync posts to.
        var invoice = new MainInvoice_InPut
        {
            No = 41, Date = new DateTime(2032, 2, 1), Type = MainInvoiceType_Input.Purchases, PaymentMethod = PaymentMethod.Credit,
            CurrencyID = (await db.Currency.FirstAsync()).ID, WarehouseID = warehouse.ID, ExchangeRate = 1,
            Total = 500, DiscountTotal = 20, NetAmount = 480, NetAfterTax = 480,
            MainAccountID = vendor.ID, InventoryAccountID = stock.ID, DiscountAccountID = discount.ID
        };
        var category = new ItemCategory { Name = "Sync cotton", Type = ItemType.RawMaterials };
        var item = new Item { Name = "Cotton", No = 77, Category = category, Type = ItemType.RawMaterials, UnitObject = new Unit { Name = "kg" } };
        // Saving the line also inserts the invoice, item, category and unit it reaches through its
        // navigation properties.
        var line = new MainInvoiceLine_InPut { Header = invoice, Item = item, Quantity = 4, Price = 125, PriceAfterDiscount = 120, Total = 500 };
        db.MainInvoiceLine_InPuts.Add(line);
        await db.SaveChangesAsync();

        // The sync keys the journal entry on the invoice's own ID, which is why
        // GetEntryById(invoice.ID) finds it.
        await journal.SyncPurchaseInvoice(invoice, new[] { line });
        var entry = await journal.GetEntryById(invoice.ID);
        Assert.Equal(JournalEntryType.Purchase, entry.JournalEntryType);
        Assert.Equal(500, entry.Lines.Sum(l => l.Debit));
        Assert.Equal(500, entry.Lines.Sum(l => l.Credit));
        // Stock is debited 500, discount credited 20 and vendor credited 480, giving balances 500,
        // −20 and −480, with debits and credits both 500.
        Assert.Equal((500, -20, -480), (await Balance(db, stock), await Balance(db, discount), await Balance(db, vendor)));
        // The detailed statement lists the invoice's lines under its entry.
        var detailed = (await Get<IFinalAccountingReportRepository>(scope).GetDetailedAccountStatement(new AccountStatementDetailedFilterDto
            { AccountId = vendor.ID, From = new DateTime(2032, 1, 1), To = new DateTime(2032, 12, 31), HideOpeningBalance = true })).ToList();
        // The entry's header row comes first, and the invoice line follows it as a detail row.
        Assert.Equal((false, true), (detailed[0].IsDetailRow, detailed[1].IsDetailRow));
        // The item shows as number and name, and the total is quantity times price after discount,
        // 4 × 120 = 480, not the line's stored Total of 500.
        Assert.Equal(("77 - Cotton", "kg", 4m, 480m), (detailed[1].ItemName, detailed[1].Unit, detailed[1].Quantity.Value, detailed[1].Total.Value));

        // Edited and synced again: the same entry, with the new figures only.
        invoice.DiscountTotal = 0; invoice.NetAmount = 600; invoice.NetAfterTax = 600;
        await journal.SyncPurchaseInvoice(invoice, new[] { line });
        // There is still one entry under the invoice ID with only two lines, so the earlier lines
        // were replaced and a zero discount gets no line. Stock now shows 600, net plus discount
        // (600 + 0), just as it was 480 + 20 before.
        Assert.Equal(1, await db.JournalEntries.CountAsync(e => e.ID == invoice.ID));
        Assert.Equal(2, await db.JournalEntryLines.CountAsync(l => l.HeaderId == invoice.ID));
        Assert.Equal((600, 0, -600), (await Balance(db, stock), await Balance(db, discount), await Balance(db, vendor)));

        // A return flips the sides; a deleted invoice has no entry.
        invoice.Type = MainInvoiceType_Input.PurchaseReturn;
        await journal.SyncPurchaseInvoice(invoice, new[] { line });
        Assert.Equal(600, await Balance(db, vendor));
        // Delete marks the invoice deleted; syncing it again removes the entry and reverses every
        // balance it moved, leaving the vendor at 0.
        invoice.Delete();
        await journal.SyncPurchaseInvoice(invoice, new[] { line });
        Assert.Null(await journal.GetEntryById(invoice.ID));
        Assert.Equal(0, await Balance(db, vendor));
    }

    [Fact]
    public async Task Sales_sync_posts_revenue_tax_and_cost_and_skips_a_document_without_accounts()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var journal = Get<IJournalRepository>(scope);
        var customer = await NewAccount(db, "Customer S", AccountType.Asset, FinalAccountType.Main);
        var stock = await NewAccount(db, "Stock S", AccountType.Asset, FinalAccountType.Main);
        // The settings row supplies the default sales and tax accounts that the assertions below
        // look up.
        var setting = await db.Setting.FirstAsync();
        var warehouse = new Warehouse { Name = "Sales store" };
        // Figures are in invoice currency at rate 2: total 100, discount 10, net 90 and 99 after
        // tax, so the tax is 9.
        var invoice = new SalesInvoiceSparePart
        {
            ID = Guid.NewGuid(), No = 8, Date = new DateTime(2033, 3, 1), Type = SalesInvoiceSparePartType.Sales, PaymentMethod = PaymentMethod.Credit, Warehouse = warehouse, Vendor = new Vendor { Name = "Buyer S" },
            CurrencyID = (await db.Currency.FirstAsync()).ID, ExchangeRate = 2, Total = 100, DiscountTotal = 10, NetAmount = 90, NetAfterTax = 99, MainAccountID = customer.ID, InventoryAccountID = stock.ID
        };
        var part = new SparePart { Name = "Spindle", No = 5, Category = new SparePartCategory { Name = "Sales parts" }, UnitObject = new Unit { Name = "pcs" } };
        // Two lines whose costs of 30 and 10 give a cost of goods of 40.
        var partLines = new[] { new SalesInvoiceLineSparePart { Header = invoice, SparePart = part, Count = 2, CostTotal = 30 }, new SalesInvoiceLineSparePart { Header = invoice, SparePart = part, Count = 1, CostTotal = 10 } };
        db.AddRange(partLines);
        await db.SaveChangesAsync();

        await journal.SyncSalesInvoice(invoice, partLines);
        var lines = (await journal.GetEntryById(invoice.ID)).Lines.ToList();
        // Whatever lines the sync picked, the entry balances.
        Assert.Equal(lines.Sum(l => l.Debit), lines.Sum(l => l.Credit));
        Assert.Equal(198, await Balance(db, customer));   // 99 at rate 2
        Assert.Equal(-80, await Balance(db, stock));      // cost 40 at rate 2
        // Revenue is credited the gross total converted, 100 × 2 = 200, with the unconverted 100
        // kept in ForeignCredit; tax is credited (99 − 90) × 2 = 18.
        Assert.Contains(lines, l => l.AccountId == setting.SP_DefaultSalesAccountId && l.Credit == 200 && l.ForeignCredit == 100);
        Assert.Contains(lines, l => l.AccountId == setting.SP_DefaultTaxAccountId && l.Credit == 18);

        // A spinning sale posts a Sales entry too: the customer's detailed statement lists the lines of both sales.
        var yarn = new Item { Name = "Yarn S", No = 78, Category = new ItemCategory { Name = "Sales yarn", Type = ItemType.RawMaterials }, UnitObject = new Unit { Name = "kg" } };
        // An output invoice at rate 1 whose lines come to 5 × 100 + 4 × 50 = 700, matching its
        // header.
        var output = new MainInvoice_Output { No = 9, Date = new DateTime(2033, 3, 3), Type = MainInvoiceType_Output.Sales, PaymentMethod = PaymentMethod.Credit, CurrencyID = invoice.CurrencyID,
            Warehouse = warehouse, ExchangeRate = 1, Total = 700, NetAmount = 700, NetAfterTax = 700, MainAccountID = customer.ID, InventoryAccountID = stock.ID };
        var yarnLines = new[] { new MainInvoiceLine_OutPut { Header = output, Item = yarn, Quantity = 5, PriceAfterDiscount = 100 }, new MainInvoiceLine_OutPut { Header = output, Item = yarn, Quantity = 4, PriceAfterDiscount = 50 } };
        db.AddRange(yarnLines);
        await db.SaveChangesAsync();
        await journal.SyncMainOutputInvoice(output, yarnLines);
        var detailed = await Get<IFinalAccountingReportRepository>(scope).GetDetailedAccountStatement(new AccountStatementDetailedFilterDto
            { AccountId = customer.ID, From = new DateTime(2033, 1, 1), To = new DateTime(2033, 12, 31), HideOpeningBalance = true });
        // Rows come in date order, the spare-part sale of 1 March before the yarn sale of 3 March,
        // and each header is followed by its two lines named by the item's FullName.
        Assert.Equal(new[] { "-", part.FullName, part.FullName, "-", yarn.FullName, yarn.FullName }, detailed.Select(r => r.IsDetailRow ? r.ItemName : "-"));

        // With no main account on the note, and the default consumption account cleared and saved
        // just below, the sync has nothing to post against: it creates no entry and the call still
        // completes.
        var exit = new ExitNote { ID = Guid.NewGuid(), No = 3, Date = new DateTime(2033, 3, 2), MainAccountID = null };
        setting.SP_DefaultConsumptionAccountId = null;
        await db.SaveChangesAsync();
        await journal.SyncExitNote(exit, new[] { new ExitNoteLines { CostTotal = 25 } });
        Assert.Null(await journal.GetEntryById(exit.ID));
    }

    [Fact]
    public async Task Cheque_moves_through_its_statuses_with_its_entries()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var checks = Get<ICheckRepository>(scope);
        var customer = await NewAccount(db, "Customer C", AccountType.Asset, FinalAccountType.Main);
        var bank = await NewAccount(db, "Bank C", AccountType.Asset, FinalAccountType.Main);
        var setting = await db.Setting.FirstAsync();
        var currency = await db.Currency.FirstAsync();

        // A receivable cheque of 300 against the customer.
        var cheque = await checks.CreateCheckAsync(new CreateCheckDto
        {
            CheckNumber = "CH-1", Amount = 300, CurrencyId = currency.ID, IssueDate = new DateTime(2034, 1, 1), DueDate = new DateTime(2034, 2, 1),
            TargetAccountId = customer.ID, Type = CheckType.Receivable
        });
        // A new receivable cheque starts as Received, and its entry credits the customer 300,
        // hence −300.
        Assert.Equal(CheckStatus.Received, cheque.Status);
        Assert.Equal(-300, await Balance(db, customer));

        var loaded = await checks.GetCheckByIdAsync(cheque.ID);
        // Collecting straight from Received would skip the under-collection entry: refused.
        await Assert.ThrowsAsync<InvalidOperationException>(() => checks.UpdateCheckStatusAsync(new UpdateCheckStatusDto
            { CheckId = cheque.ID, NewStatus = CheckStatus.Collected, ActionDate = new DateTime(2034, 1, 5), BankAccountId = bank.ID }));
        // Clears entities left by the refused call before the next update.
        db.ChangeTracker.Clear();
        // Carries the row version read before any change, so this move is accepted; the next call
        // sends no row version and is accepted too.
        await checks.UpdateCheckStatusAsync(new UpdateCheckStatusDto { CheckId = cheque.ID, NewStatus = CheckStatus.UnderCollection, ActionDate = new DateTime(2034, 1, 10), RowVersion = loaded.RowVersion });
        await checks.UpdateCheckStatusAsync(new UpdateCheckStatusDto { CheckId = cheque.ID, NewStatus = CheckStatus.Collected, ActionDate = new DateTime(2034, 2, 1), BankAccountId = bank.ID });
        // Collecting debits the chosen bank 300.
        Assert.Equal(300, await Balance(db, bank));
        var entries = await db.JournalEntries.Include(e => e.Lines).Where(e => e.ReferenceNumber == "CH-1").ToListAsync();
        // There is one entry each for receipt, move to collection and collection, all typed Check
        // and tied together by the cheque number. The receivable and under-collection accounts net
        // to zero across them.
        Assert.Equal(3, entries.Count);
        Assert.All(entries, e => Assert.Equal(JournalEntryType.Check, e.JournalEntryType));
        foreach (var account in new[] { setting.DefaultChecksReceivableAccountId, setting.DefaultChecksUnderCollectionAccountId })
            Assert.Equal(0, entries.SelectMany(e => e.Lines).Where(l => l.AccountId == account).Sum(l => l.Debit - l.Credit));

        // Found with a one-day range on 1 January, its issue date, though its due date and status
        // changes fall later.
        Assert.Single(await checks.GetChecksAsync(CheckType.Receivable, CheckStatus.Collected, new DateTime(2034, 1, 1), new DateTime(2034, 1, 1)));
        // A cheque whose status moved on cannot be deleted; a stale row version is refused.
        await Assert.ThrowsAsync<InvalidOperationException>(() => checks.DeleteCheckAsync(cheque.ID));
        await Assert.ThrowsAsync<InvalidOperationException>(() => checks.UpdateCheckStatusAsync(new UpdateCheckStatusDto
            { CheckId = cheque.ID, NewStatus = CheckStatus.Returned, ActionDate = new DateTime(2034, 2, 2), RowVersion = loaded.RowVersion }));
    }

    [Fact]
    public async Task Revaluation_previews_and_posts_the_difference()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var journal = Get<IJournalRepository>(scope);
        var revaluation = Get<ICurrencyRevaluationRepository>(scope);
        // A second currency is saved so the accounts and lines below can point at it.
        var usd = new Currency { Name = "USD R" };
        db.Currency.Add(usd);
        await db.SaveChangesAsync();
        var usdBank = await NewAccount(db, "USD bank", AccountType.Asset, FinalAccountType.Main, usd.ID);
        var usdVendor = await NewAccount(db, "USD vendor", AccountType.Liability, FinalAccountType.Main, usd.ID);
        var capital = await NewAccount(db, "Capital R", AccountType.Equity, FinalAccountType.Main);
        var gainLoss = await NewAccount(db, "FX R", AccountType.Revenue, FinalAccountType.Expense);
        // Bank holds 100 USD booked at 3000 local and the vendor is owed 50 USD booked at 1000
        // local; capital has no currency and stays out of the revaluation.
        var entry = Entry(new DateTime(2035, 1, 1), "usd", (usdBank, 3000, 0), (usdVendor, 0, 1000), (capital, 0, 2000));
        entry.Lines.ElementAt(0).ForeignDebit = 100; entry.Lines.ElementAt(0).CurrencyId = usd.ID;
        entry.Lines.ElementAt(1).ForeignCredit = 50; entry.Lines.ElementAt(1).CurrencyId = usd.ID;
        await journal.CreateEntry(entry);

        // At the new rate of 32, bank is worth 3200, a difference of +200, and the vendor's −1000
        // becomes −1600, a difference of −600; sorting by account number puts bank first.
        var preview = await revaluation.GetRevaluationPreviewAsync(usd.ID, 32, new DateTime(2035, 6, 1));
        Assert.Equal(new[] { (usdBank.ID, 200m), (usdVendor.ID, -600m) }, preview.OrderBy(p => p.AccountNo).Select(p => (p.AccountId, p.Difference)));
        // A date before the 1 January 2035 entry sees no foreign balances and previews nothing.
        Assert.Empty(await revaluation.GetRevaluationPreviewAsync(usd.ID, 32, new DateTime(2034, 12, 31)));

        Assert.True(await revaluation.ExecuteRevaluationAsync(new RevaluationExecutionDto { CurrencyId = usd.ID, NewRate = 32, Date = new DateTime(2035, 6, 1), GainLossAccountId = gainLoss.ID }));
        // Both differences are posted, and their sum, 200 − 600 = −400, lands on the gain/loss
        // account as a debit balance of 400.
        Assert.Equal((3200, -1600, 400), (await Balance(db, usdBank), await Balance(db, usdVendor), await Balance(db, gainLoss)));
        // Once revalued at 32, no difference is left to preview.
        Assert.Empty(await revaluation.GetRevaluationPreviewAsync(usd.ID, 32, new DateTime(2035, 6, 1)));
    }

    [Fact]
    public async Task Statement_shows_opening_and_running_balances_and_starts_after_the_last_reconciliation()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var journal = Get<IJournalRepository>(scope);
        var reports = Get<IFinalAccountingReportRepository>(scope);
        var cash = await NewAccount(db, "Cash St", AccountType.Asset, FinalAccountType.Main);
        var other = await NewAccount(db, "Other St", AccountType.Equity, FinalAccountType.Main);
        // This January entry falls before the statement period and forms its opening balance.
        var first = await journal.CreateEntry(Entry(new DateTime(2036, 1, 3), "before", (cash, 500, 0), (other, 0, 500)));
        await journal.CreateEntry(Entry(new DateTime(2036, 2, 3), "in", (cash, 200, 0), (other, 0, 200)));
        await journal.CreateEntry(Entry(new DateTime(2036, 2, 9), "out", (cash, 0, 50), (other, 50, 0)));

        var rows = (await reports.GetAccountStatement(new AccountStatementFilterDto { AccountId = cash.ID, From = new DateTime(2036, 2, 1), To = new DateTime(2036, 2, 28) })).ToList();
        // Opening 500, then +200 to 700 and −50 to 650; the opening row and the credit row have no
        // debit.
        Assert.Equal(new decimal?[] { 500, 700, 650 }, rows.Select(r => r.Balance));
        Assert.Equal(new decimal?[] { null, 200, null }, rows.Select(r => r.Debit));
        // The first row is the opening row and carries this fixed description.
        Assert.Equal("رصيد افتتاحي", rows[0].Description);

        var detailed = await reports.GetDetailedAccountStatement(new AccountStatementDetailedFilterDto { AccountId = cash.ID, From = new DateTime(2036, 2, 1), To = new DateTime(2036, 2, 28), HideOpeningBalance = true });
        // With the opening hidden, only the two entries inside the period are listed.
        Assert.Equal(new[] { "in", "out" }, detailed.Select(r => r.Description));

        var reconciliations = Get<IAccountReconciliationRepository>(scope);
        // Both reconciliations point at the January line and differ in date, balances and note.
        db.AccountReconciliations.AddRange(
            new AccountReconciliation { No = 1, AccountId = cash.ID, ReconciliationDate = new DateTime(2036, 1, 31), LastJournalEntryLineId = first.Lines.First().ID, BookBalance = 500, AgreedBalance = 500, Note = "jan" },
            new AccountReconciliation { No = 2, AccountId = cash.ID, ReconciliationDate = new DateTime(2036, 2, 5), LastJournalEntryLineId = first.Lines.First().ID, BookBalance = 700, AgreedBalance = 700, Note = "feb" });
        await db.SaveChangesAsync();
        // The latest by reconciliation date is February's, the one before 5 February is January's,
        // and both are listed for the account.
        Assert.Equal("feb", (await reconciliations.GetLastReconciliationAsync(cash.ID)).Note);
        Assert.Equal("jan", (await reconciliations.GetPreviousReconciliationAsync(cash.ID, new DateTime(2036, 2, 5))).Note);
        Assert.Equal(2, (await reconciliations.GetByAccountAsync(cash.ID)).Count());

        // From the last match: the reconciled line closes the opening balance.
        var fromMatch = (await reports.GetAccountStatement(new AccountStatementFilterDto { AccountId = cash.ID, From = new DateTime(2036, 2, 1), To = new DateTime(2036, 2, 28), FromLastMatch = true })).ToList();
        // With FromLastMatch the balances are the same, and the opening row is dated 2 January,
        // the day before the reconciled line's 3 January entry, while still carrying its 500.
        Assert.Equal(new decimal?[] { 500, 700, 650 }, fromMatch.Select(r => r.Balance));
        Assert.Equal(new DateTime(2036, 1, 2), fromMatch[0].Date);
    }

    [Fact]
    public async Task Trial_balance_balances_and_statements_add_up()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var journal = Get<IJournalRepository>(scope);
        var reports = Get<IFinalAccountingReportRepository>(scope);
        var cash = await NewAccount(db, "Cash T", AccountType.Cash, FinalAccountType.Main);
        var bank = await NewAccount(db, "Bank T", AccountType.Bank, FinalAccountType.Main);
        var loan = await NewAccount(db, "Loan T", AccountType.Liability, FinalAccountType.Main);
        var capital = await NewAccount(db, "Capital T", AccountType.Equity, FinalAccountType.Main);
        var sales = await NewAccount(db, "Sales T", AccountType.Revenue, FinalAccountType.Income);
        var cost = await NewAccount(db, "Cost T", AccountType.Expense, FinalAccountType.Income);
        var rent = await NewAccount(db, "Rent T", AccountType.Expense, FinalAccountType.Expense);
        // With From set to 1 February, the two January entries go into the opening columns rather
        // than the period.
        await journal.CreateEntry(Entry(new DateTime(2029, 1, 2), "capital", (cash, 1000, 0), (capital, 0, 1000)));
        await journal.CreateEntry(Entry(new DateTime(2029, 1, 3), "bank", (bank, 300, 0), (capital, 0, 300)));
        await journal.CreateEntry(Entry(new DateTime(2029, 2, 2), "loan", (cash, 400, 0), (loan, 0, 400)));
        await journal.CreateEntry(Entry(new DateTime(2029, 3, 2), "sale", (cash, 900, 0), (sales, 0, 900)));
        await journal.CreateEntry(Entry(new DateTime(2029, 3, 3), "cost", (cost, 500, 0), (cash, 0, 500)));
        await journal.CreateEntry(Entry(new DateTime(2029, 3, 4), "rent", (rent, 150, 0), (cash, 0, 150)));
        var ours = new[] { cash, bank, loan, capital, sales, cost, rent }.Select(a => a.ID).ToHashSet();

        var trial = (await reports.GetTrialBalance(new TrialBalanceFilterDto { From = new DateTime(2029, 2, 1), To = new DateTime(2029, 12, 31), HideZero = true }))
            .Where(r => ours.Contains(r.ID)).ToList();
        // With HideZero all seven accounts still show because each has a nonzero figure, and
        // across them net debit equals net credit.
        Assert.Equal(7, trial.Count);
        Assert.Equal(trial.Sum(r => r.NetDebit ?? 0), trial.Sum(r => r.NetCredit ?? 0));
        var cashRow = trial.Single(r => r.ID == cash.ID);
        // For cash: opening 1000 from January, period debits 400 + 900 = 1300, period credits 500
        // + 150 = 650, and net 1000 + 1300 − 650 = 1650.
        Assert.Equal((1000m, 1300m, 650m, 1650m), (cashRow.OpeningDebit.Value, cashRow.TransactionDebit.Value, cashRow.TransactionCredit.Value, cashRow.NetDebit.Value));

        var income = await reports.GetIncomeStatement(new DateTime(2029, 1, 1), new DateTime(2029, 12, 31));
        // Sales are 900. The cost account (final type Income) gives COGS of 500, and rent (final
        // type Expense) gives operating expenses of 150. Net income is 900 − 500 − 150 = 250.
        Assert.Equal((900m, 500m, 150m, 250m), (income.Sales, income.COGS, income.TotalOperatingExpenses, income.NetIncome));

        var sheet = await reports.GetBalanceSheet(new DateTime(2029, 12, 31));
        // Assets of 1650 + 300 = 1950 against liabilities of 400 leave 1550, the 1000 + 300 of
        // capital plus the 250 result.
        Assert.Equal((1650m, 300m), (sheet.Assets.Single(a => a.AccountNo == cash.No).Amount, sheet.Assets.Single(a => a.AccountNo == bank.No).Amount));
        Assert.Equal(400, sheet.Liabilities.Single(a => a.AccountNo == loan.No).Amount);
        // The equity row under this fixed label carries the period result, the same 250 as the
        // income statement's net income.
        Assert.Equal(250, sheet.Equity.Single(a => a.AccountName == "صافي ربح / خسارة الفترة").Amount);
        Assert.True(sheet.IsBalanced);
    }

    [Fact]
    public async Task Cash_flow_sorts_cash_movements_by_the_opposite_account()
    {
        using var scope = _fixture.CreateScope();
        var db = Get<AppDbContext>(scope);
        var journal = Get<IJournalRepository>(scope);
        var reports = Get<IFinalAccountingReportRepository>(scope);
        var cash = await NewAccount(db, "Cash F", AccountType.Cash, FinalAccountType.Main);
        var capital = await NewAccount(db, "Capital F", AccountType.OwnersEquity, FinalAccountType.BalanceSheet);
        var sales = await NewAccount(db, "Sales F", AccountType.Revenue, FinalAccountType.Revenue);
        var machine = await NewAccount(db, "Machine F", AccountType.FixedAssets, FinalAccountType.BalanceSheet);
        // This December 2039 entry lies before the period and makes the opening cash 50.
        await journal.CreateEntry(Entry(new DateTime(2039, 12, 1), "before", (cash, 50, 0), (capital, 0, 50)));
        await journal.CreateEntry(Entry(new DateTime(2040, 1, 2), "capital", (cash, 1000, 0), (capital, 0, 1000)));
        await journal.CreateEntry(Entry(new DateTime(2040, 2, 2), "sale", (cash, 300, 0), (sales, 0, 300)));
        await journal.CreateEntry(Entry(new DateTime(2040, 3, 2), "machine", (machine, 400, 0), (cash, 0, 400)));
        // Cash offset by two accounts is shared between them.
        await journal.CreateEntry(Entry(new DateTime(2040, 4, 2), "mixed", (cash, 200, 0), (sales, 0, 150), (capital, 0, 50)));

        // Each cash movement is classed by the account on the other side: revenue to operations,
        // the fixed asset to investing, owners' equity to financing. The mixed entry's 200 splits
        // 150 to operations and 50 to financing.
        var flow = await reports.GetCashFlowStatement(new DateTime(2040, 1, 1), new DateTime(2040, 12, 31));
        // Operations are 300 + 150 = 450, investing is −400, and financing is 1000 + 50 = 1050.
        Assert.Equal((450m, -400m, 1050m), (flow.CashFromOperations, flow.NetCashFromInvesting, flow.NetCashFromFinancing));
        // The net change is 450 − 400 + 1050 = 1100, which on top of the opening 50 gives 1150.
        Assert.Equal((50m, 1100m, 1150m), (flow.CashAtBeginning, flow.NetChangeInCash, flow.CashAtEnd));
        Assert.Equal("Machine F", flow.InvestingActivities.Single().AccountName);
    }
}
