/*
 * Stores journal entries and posts them from purchase, sales, stock and manufacturing documents.
 * Every create, update or delete saves first and only then recomputes the touched accounts'
 * balances, because the balance is summed from the lines stored in the database. Each Sync method
 * reads the settings row for default accounts and builds a list of signed amounts per account.
 * SyncDocument drops zero amounts, turns the rest into debit and credit lines, and then calls
 * CreateEntry or UpdateEntry, or DeleteEntry when the entry cannot be built. CopyHeader,
 * ReplaceLines and NumberLines support the update path.
 */
using DomainServices.Dto.General;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface.Accounting;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.Accounting
{
    /// <summary>
    /// Journal entries. Every save recomputes Account.CurrentBalance of the accounts it touches
    /// (debit minus credit of their lines in posted entries). An entry posted from a document takes
    /// the document's ID, so syncing the document again replaces its entry and syncing it once it is
    /// deleted removes the entry.
    /// </summary>
    public class JournalRepository : RepositoryBase<JournalEntry>, IJournalRepository
    {
        public JournalRepository(AppDbContext context) : base(context)
        {
        }

        /// <summary>
        /// A No of zero takes the next number for the entry's type. Lines are numbered from 1 in
        /// list order. The balances are recalculated only after SaveChangesAsync, so the new lines
        /// are part of the sums.
        /// </summary>
        public async Task<JournalEntry> CreateEntry(JournalEntry entry)
        {
            // A nonzero No is kept as given and is not checked against existing numbers here.
            if (entry.No == 0)
                entry.No = await GetNewNo(entry.JournalEntryType);
            NumberLines(entry.Lines);

            _context.JournalEntries.Add(entry);
            await _context.SaveChangesAsync();
            await RecalculateAccountBalances(entry.Lines.Select(l => l.AccountId));
            return entry;
        }

        /// <summary>
        /// Copies the header onto the stored entry and replaces its lines. A RowVersion on the
        /// input is compared with the stored one, so an edit made meanwhile raises
        /// DbUpdateConcurrencyException.
        /// </summary>
        public async Task<JournalEntry> UpdateEntry(Guid id, JournalEntry entry)
        {
            // The lines are loaded so that their accounts can be recorded and ReplaceLines can
            // remove them.
            var existing = await _context.JournalEntries.Include(e => e.Lines).FirstOrDefaultAsync(e => e.ID == id);
            if (existing == null) throw new KeyNotFoundException("القيد غير موجود");

            // Without a RowVersion on the input, the loaded value stays the original, so no
            // conflict can be detected.
            if (entry.RowVersion != null)
                _context.Entry(existing).Property(x => x.RowVersion).OriginalValue = entry.RowVersion;

            // The old accounts are captured before the lines are replaced. If lines move from
            // account A to account B, A is still recalculated and no longer shows them.
            var oldAccounts = existing.Lines.Select(l => l.AccountId).ToList();
            // Changing the type gives the entry a new number in the new type's sequence. Keeping
            // the type keeps the stored number, since CopyHeader never copies No.
            if (existing.JournalEntryType != entry.JournalEntryType)
                existing.No = await GetNewNo(entry.JournalEntryType);
            CopyHeader(entry, existing);
            ReplaceLines(existing, entry.Lines);

            await _context.SaveChangesAsync();
            // The combined list can hold an account twice; RecalculateAccountBalances removes the
            // duplicates.
            await RecalculateAccountBalances(oldAccounts.Concat(existing.Lines.Select(l => l.AccountId)));
            return existing;
        }

        /// <summary>
        /// Removes the entry and its lines for good; false when there is no such entry.
        /// </summary>
        public async Task<bool> DeleteEntry(Guid id)
        {
            var entry = await _context.JournalEntries.Include(e => e.Lines).FirstOrDefaultAsync(e => e.ID == id);
            if (entry == null) return false;

            // The accounts are read before removal, because the lines are gone after the save.
            var accounts = entry.Lines.Select(l => l.AccountId).ToList();
            _context.JournalEntryLines.RemoveRange(entry.Lines);
            _context.JournalEntries.Remove(entry);
            await _context.SaveChangesAsync();
            await RecalculateAccountBalances(accounts);
            return true;
        }

        /// <summary>
        /// Both bounds are compared with the full DateTime. A `to` at midnight therefore leaves out
        /// entries later that same day.
        /// </summary>
        public async Task<IEnumerable<JournalEntry>> GetEntries(DateTime from, DateTime to, JournalEntryType? type = null)
        {
            return await _context.JournalEntries.AsNoTracking()
                .Include(e => e.Lines).ThenInclude(l => l.Account)
                .Where(e => e.Date >= from && e.Date <= to)
                .WhereIf(type.HasValue, e => e.JournalEntryType == type)
                .OrderBy(e => e.Date).ThenBy(e => e.No)
                .ToListAsync();
        }

        /// <summary>
        /// Numbers run per type, so when no type is given the list can hold the same No more than
        /// once.
        /// </summary>
        public async Task<IEnumerable<IDsListDto>> GetIDsList(JournalEntryType? type = null)
        {
            return await _context.JournalEntries.AsNoTracking()
                .WhereIf(type.HasValue, e => e.JournalEntryType == type)
                .OrderBy(e => e.No)
                .Select(e => new IDsListDto { ID = e.ID, No = e.No })
                .ToListAsync();
        }

        /// <summary>
        /// The entry with its lines, their accounts and the currency; null when there is none.
        /// </summary>
        public async Task<JournalEntry> GetEntryById(Guid id)
        {
            // Unlike the listings, this query is tracked, and the lines come back in LineIndex
            // order.
            return await _context.JournalEntries
                .Include(e => e.Lines.OrderBy(l => l.LineIndex)).ThenInclude(l => l.Account)
                .Include(e => e.Currency)
                .FirstOrDefaultAsync(e => e.ID == id);
        }

        /// <summary>
        /// This takes the highest number for the type, including soft-deleted entries, and adds
        /// one. A maximum of 41 gives 42, and a type with no entries starts at 1.
        /// </summary>
        public async Task<long> GetNewNo(JournalEntryType type)
        {
            // Soft-deleted entries keep their numbers, and (type, No) is unique.
            var max = await _context.JournalEntries.IgnoreQueryFilters()
                .Where(e => e.JournalEntryType == type)
                .MaxAsync(e => (long?)e.No);
            return (max ?? 0) + 1;
        }

        /// <summary>
        /// Only lines of posted entries count. Lines of 500 debit and 200 credit give a balance of
        /// 300, and an account with no posted lines gets 0. An unknown account ID is ignored. Each
        /// call saves on its own.
        /// </summary>
        public async Task RecalculateAccountBalance(Guid accountId)
        {
            var account = await _context.Accounts.FindAsync(accountId);
            if (account == null) return;

            account.CurrentBalance = await _context.JournalEntryLines
                .Where(l => l.AccountId == accountId && l.Header.Status == JournalEntryStatus.Posted)
                .SumAsync(l => l.Debit - l.Credit);
            await _context.SaveChangesAsync();
        }

        // ─────────────── posting from documents ───────────────

        public async Task SyncPurchaseInvoice(MainInvoice_InPut invoice, IEnumerable<MainInvoiceLine_InPut> lines)
        {
            // The settings row may be missing. Every default then becomes null, and a null account
            // makes SyncDocument remove the entry instead of posting it.
            var s = await GetSetting();
            // First inventory is posted as an opening entry. A purchase return keeps the Purchase
            // type, and only the isReturn flag flips its sides.
            var type = invoice.Type == MainInvoiceType_Input.FirstInventory ? JournalEntryType.Opening : JournalEntryType.Purchase;
            // Net 900, discount 100 and net after tax 1035 give goods +1000, tax +135, discount
            // −100 and party −1035. Debits of 1135 then equal credits of 1135.
            await SyncDocument(invoice, invoice.IsDeleted, type, invoice.Date, invoice.No, "فاتورة مشتريات", invoice.Notes,
                invoice.CurrencyID, invoice.ExchangeRate, invoice.Type == MainInvoiceType_Input.PurchaseReturn,
                PurchaseLines(invoice.DiscountTotal, invoice.NetAmount, invoice.NetAfterTax,
                    invoice.InventoryAccountID ?? s?.Spinning_DefaultInventoryAccountId,
                    invoice.DiscountAccountID ?? s?.Spinning_DefaultDiscountAccountId,
                    s?.Spinning_DefaultTaxAccountId,
                    PartyAccount(invoice.PaymentMethod, invoice.MainAccountID, invoice.CashAccountID,
                        s?.Spinning_DefaultCashAccountId, s?.Spinning_DefaultVisaAccountId, s?.Spinning_DefaultTransferAccountId)));
        }

        public async Task SyncSalesInvoice(SalesInvoiceSparePart invoice, IEnumerable<SalesInvoiceLineSparePart> lines)
        {
            var s = await GetSetting();
            // A return uses the return sales account when one is set, and otherwise falls back to
            // the ordinary sales account.
            var isReturn = invoice.Type == SalesInvoiceSparePartType.SalesReturn;
            await SyncDocument(invoice, invoice.IsDeleted, JournalEntryType.Sales, invoice.Date, invoice.No,
                isReturn ? "مرتجع مبيعات" : "فاتورة مبيعات", invoice.Notes, invoice.CurrencyID, invoice.ExchangeRate, isReturn,
                SalesLines(invoice.DiscountTotal, invoice.NetAmount, invoice.NetAfterTax, lines.Sum(l => l.CostTotal),
                    (isReturn ? s?.SP_DefaultSalesReturnAccountId : null) ?? s?.SP_DefaultSalesAccountId,
                    invoice.DiscountAccountID ?? s?.SP_DefaultDiscountAccountId,
                    s?.SP_DefaultTaxAccountId,
                    PartyAccount(invoice.PaymentMethod, invoice.MainAccountID, invoice.CashAccountID,
                        s?.SP_DefaultCashAccountId, s?.SP_DefaultVisaAccountId, s?.SP_DefaultTransferAccountId),
                    s?.SP_DefaultCOGSAccountId,
                    invoice.InventoryAccountID ?? s?.SP_DefaultInventoryAccountId));
        }

        public async Task SyncMainOutputInvoice(MainInvoice_Output invoice, IEnumerable<MainInvoiceLine_OutPut> lines)
        {
            var s = await GetSetting();
            // An invoice-level inventory account overrides the default for both the exit and the
            // sales path.
            var inventory = invoice.InventoryAccountID ?? s?.Spinning_DefaultInventoryAccountId;
            var cost = lines.Sum(l => l.CostTotal);
            if (invoice.Type == MainInvoiceType_Output.Exit)
            {
                // An exit is not a sale: its goods leave stock at cost into consumption.
                await SyncDocument(invoice, invoice.IsDeleted, JournalEntryType.Daily, invoice.Date, invoice.No, "مستند صرف",
                    invoice.Notes, invoice.CurrencyID, invoice.ExchangeRate, false,
                    new() { (invoice.MainAccountID ?? s?.Spinning_DefaultConsumptionAccountId, cost), (inventory, -cost) });
                return;
            }

            var isReturn = invoice.Type == MainInvoiceType_Output.SalesReturn;
            // Net 900, discount 100 and net after tax 1035 give party +1035, discount +100, sales
            // −1000 and tax −135, which balance at 1135. A return negates all of them.
            await SyncDocument(invoice, invoice.IsDeleted, JournalEntryType.Sales, invoice.Date, invoice.No,
                isReturn ? "مرتجع مبيعات" : "فاتورة مبيعات", invoice.Notes, invoice.CurrencyID, invoice.ExchangeRate, isReturn,
                SalesLines(invoice.DiscountTotal, invoice.NetAmount, invoice.NetAfterTax, cost,
                    (isReturn ? s?.Spinning_DefaultSalesReturnAccountId : null) ?? s?.Spinning_DefaultSalesAccountId,
                    invoice.DiscountAccountID ?? s?.Spinning_DefaultDiscountAccountId,
                    s?.Spinning_DefaultTaxAccountId,
                    PartyAccount(invoice.PaymentMethod, invoice.MainAccountID, invoice.CashAccountID,
                        s?.Spinning_DefaultCashAccountId, s?.Spinning_DefaultVisaAccountId, s?.Spinning_DefaultTransferAccountId),
                    s?.Spinning_DefaultCOGSAccountId, inventory));
        }

        public async Task SyncEntryNote(EntryNote invoice, IEnumerable<EntryNoteLines> lines)
        {
            var s = await GetSetting();
            var type = invoice.Type == EntryNoteType.FirstInventory ? JournalEntryType.Opening : JournalEntryType.Purchase;
            // Same shape as the purchase invoice, but with the spare-part default accounts.
            await SyncDocument(invoice, invoice.IsDeleted, type, invoice.Date, invoice.No, "سند ادخال", invoice.Notes,
                invoice.CurrencyID, invoice.ExchangeRate, invoice.Type == EntryNoteType.PurchaseReturn,
                PurchaseLines(invoice.DiscountTotal, invoice.NetAmount, invoice.NetAfterTax,
                    invoice.InventoryAccountID ?? s?.SP_DefaultInventoryAccountId,
                    invoice.DiscountAccountID ?? s?.SP_DefaultDiscountAccountId,
                    s?.SP_DefaultTaxAccountId,
                    PartyAccount(invoice.PaymentMethod, invoice.MainAccountID, invoice.CashAccountID,
                        s?.SP_DefaultCashAccountId, s?.SP_DefaultVisaAccountId, s?.SP_DefaultTransferAccountId)));
        }

        public async Task SyncExitNote(ExitNote invoice, IEnumerable<ExitNoteLines> lines)
        {
            var s = await GetSetting();
            // Parts issued to sections leave stock at cost; a line without a cost counts its total.
            var cost = lines.Sum(l => l.CostTotal != 0 ? l.CostTotal : l.Total);
            // Only two lines are posted, so a zero cost leaves nothing to post and any existing
            // entry is removed.
            await SyncDocument(invoice, invoice.IsDeleted, JournalEntryType.Daily, invoice.Date, invoice.No, "سند صرف", invoice.Notes,
                invoice.CurrencyID, invoice.ExchangeRate, false,
                new()
                {
                    (invoice.MainAccountID ?? s?.SP_DefaultConsumptionAccountId, cost),
                    (invoice.InventoryAccountID ?? s?.SP_DefaultInventoryAccountId, -cost)
                });
        }

        public async Task SyncManufacturingInvoice(ManufacturingInvoice invoice)
        {
            var s = await GetSetting();
            // Materials that left stock for production go to consumption; production that came
            // into stock comes back out of it.
            var moves = await _context.ManufacturingStockTransactions.AsNoTracking()
                .Where(t => t.ManufacturingInvoiceID == invoice.ID)
                .ToListAsync();
            // A move counts as issued when its output quantity is positive, and as produced when
            // its input quantity is positive.
            var issued = moves.Where(t => t.OutputQuantity > 0).Sum(t => t.TotalAmount);
            var produced = moves.Where(t => t.InputQuantity > 0).Sum(t => t.TotalAmount);
            var consumption = s?.Spinning_DefaultConsumptionAccountId;
            var inventory = s?.Spinning_DefaultInventoryAccountId;
            // The entry is posted with no currency at rate 1. Issued 1000 and produced 800 give
            // consumption +1000 and −800, and inventory −1000 and +800. When both sums are zero,
            // the entry is removed.
            await SyncDocument(invoice, invoice.IsDeleted, JournalEntryType.Manufacturing, invoice.Date, invoice.No, "فاتورة تصنيع",
                invoice.Note, null, 1, false,
                new() { (consumption, issued), (inventory, -issued), (inventory, produced), (consumption, -produced) });
        }

        public async Task SyncPershiedSettlementInvoice(PershiedSettlementInvoice invoice)
        {
            var s = await GetSetting();
            // A loaded collection on the invoice is used as is; otherwise the materials are read
            // from the database.
            var perished = invoice.PershiedMaterials ?? await _context.PershiedSettlement_PershiedMaterials.AsNoTracking()
                .Where(l => l.HeaderID == invoice.ID).ToListAsync();
            // TotalAmount is used when present, otherwise price times quantity with a missing
            // price counted as 0. Price 5 and quantity 3 give 15.
            var amount = perished.Sum(l => l.TotalAmount ?? (l.Price ?? 0) * l.Quantity);
            await SyncDocument(invoice, invoice.IsDeleted, JournalEntryType.Voucher, invoice.Date, invoice.No, "تسوية هالك",
                invoice.Note, null, 1, false,
                new() { (s?.Spinning_DefaultPerishedAccountId, amount), (s?.Spinning_DefaultInventoryAccountId, -amount) });
        }

        // ─────────────── helpers ───────────────

        /// <summary>
        /// Amounts in the document's currency: positive is a debit, negative a credit.
        /// </summary>
        private static List<(Guid? Account, decimal Amount)> PurchaseLines(decimal discount, decimal net, decimal netAfterTax,
            Guid? goodsAccount, Guid? discountAccount, Guid? taxAccount, Guid? partyAccount)
        {
            // The goods are taken as net plus discount, so the entry balances even when the stored
            // Total differs.
            return new()
            {
                (goodsAccount, net + discount),
                (taxAccount, netAfterTax - net),
                (discountAccount, -discount),
                (partyAccount, -netAfterTax)
            };
        }

        private static List<(Guid? Account, decimal Amount)> SalesLines(decimal discount, decimal net, decimal netAfterTax, decimal cost,
            Guid? salesAccount, Guid? discountAccount, Guid? taxAccount, Guid? partyAccount, Guid? cogsAccount, Guid? inventoryAccount)
        {
            // A sale debits the party and the discount, and credits sales at net plus discount and
            // tax at the difference between net after tax and net.
            return new()
            {
                (partyAccount, netAfterTax),
                (discountAccount, discount),
                (salesAccount, -(net + discount)),
                (taxAccount, -(netAfterTax - net)),
                (cogsAccount, cost),
                (inventoryAccount, -cost)
            };
        }

        /// <summary>
        /// A credit document posts to its party account; a paid one to its cash account or the
        /// default account of its payment method.
        /// </summary>
        private static Guid? PartyAccount(PaymentMethod method, Guid? mainAccount, Guid? cashAccount, Guid? defaultCash, Guid? defaultVisa, Guid? defaultTransfer)
        {
            // An explicit cash account always wins over the method's default. Any method other
            // than Cash, Visa or Transfer posts to the main account.
            return method switch
            {
                PaymentMethod.Cash => cashAccount ?? defaultCash,
                PaymentMethod.Visa => cashAccount ?? defaultVisa,
                PaymentMethod.Transfer => cashAccount ?? defaultTransfer,
                _ => mainAccount
            };
        }

        /// <summary>
        /// Creates, replaces or removes the entry whose ID is the document's. Zero amounts are
        /// dropped; a deleted document, or one whose entry would lack an account or a side, has no
        /// entry. Returns flip every side.
        /// </summary>
        private async Task SyncDocument(BaseEntity document, bool isDeleted, JournalEntryType type, DateTime date, long no,
            string title, string? notes, Guid? currencyId, decimal exchangeRate, bool isReturn, List<(Guid? Account, decimal Amount)> amounts)
        {
            // A zero or negative rate is treated as 1, so the base amounts equal the foreign ones.
            var rate = exchangeRate > 0 ? exchangeRate : 1;
            // Zero amounts are dropped before the sign flip, so they never become lines, whatever
            // the direction.
            var posted = amounts.Where(a => a.Amount != 0).Select(a => (a.Account, Amount: isReturn ? -a.Amount : a.Amount)).ToList();
            // Completeness checks only the line count, deletion and the presence of accounts; the
            // amounts' sum is not checked here.
            var complete = !isDeleted && posted.Count >= 2 && posted.All(a => a.Account.HasValue);

            if (!complete)
            {
                // When the document never had an entry, DeleteEntry returns false and nothing
                // changes.
                await DeleteEntry(document.ID);
                return;
            }

            // The base amounts are the foreign amounts times the rate. An amount of −200 at rate
            // 3.5 gives Credit 700, ForeignCredit 200 and line type Source.
            var lines = posted.Select(a => new JournalEntryLine
            {
                AccountId = a.Account!.Value,
                Debit = a.Amount > 0 ? a.Amount * rate : 0,
                Credit = a.Amount < 0 ? -a.Amount * rate : 0,
                ForeignDebit = a.Amount > 0 ? a.Amount : 0,
                ForeignCredit = a.Amount < 0 ? -a.Amount : 0,
                CurrencyId = currencyId,
                ExchangeRate = rate,
                Description = $"{title} {no}",
                LineType = a.Amount > 0 ? JournalEntryLineType.Destination : JournalEntryLineType.Source
            }).ToList();
            // No is left at zero. A new entry then gets the next number in CreateEntry, and an
            // existing one keeps its number unless its type changes.
            var entry = new JournalEntry
            {
                ID = document.ID,
                Date = date,
                Description = $"{title} {no}{(string.IsNullOrEmpty(notes) ? "" : " - " + notes)}",
                ReferenceNumber = no.ToString(),
                JournalEntryType = type,
                Status = JournalEntryStatus.Posted,
                CurrencyId = currencyId,
                ExchangeRate = rate,
                Lines = lines
            };

            // The rebuilt entry carries no RowVersion, so the update applies without a concurrency
            // check.
            if (await _context.JournalEntries.AnyAsync(e => e.ID == document.ID))
                await UpdateEntry(document.ID, entry);
            else
                await CreateEntry(entry);
        }

        /// <summary>
        /// Neither ID, No, RowVersion nor the lines are copied. Numbering is handled in
        /// UpdateEntry, and the lines in ReplaceLines.
        /// </summary>
        private static void CopyHeader(JournalEntry from, JournalEntry to)
        {
            to.Date = from.Date;
            to.Description = from.Description;
            to.ReferenceNumber = from.ReferenceNumber;
            to.JournalEntryType = from.JournalEntryType;
            to.Status = from.Status;
            to.CurrencyId = from.CurrencyId;
            to.ExchangeRate = from.ExchangeRate;
            to.CashAccountId = from.CashAccountId;
        }

        private void ReplaceLines(JournalEntry existing, IEnumerable<JournalEntryLine> lines)
        {
            // New line objects are built rather than reusing the incoming ones. Incoming IDs and
            // LineIndex values are therefore not kept, and the lines are renumbered below.
            _context.JournalEntryLines.RemoveRange(existing.Lines);
            var fresh = lines.Select(l => new JournalEntryLine
            {
                HeaderId = existing.ID,
                AccountId = l.AccountId,
                Debit = l.Debit,
                Credit = l.Credit,
                ForeignDebit = l.ForeignDebit,
                ForeignCredit = l.ForeignCredit,
                CurrencyId = l.CurrencyId,
                ExchangeRate = l.ExchangeRate,
                OppositeAccountId = l.OppositeAccountId,
                Description = l.Description,
                LineType = l.LineType
            }).ToList();
            NumberLines(fresh);
            _context.JournalEntryLines.AddRange(fresh);
            // Pointing the entry at the new list lets the caller read the new accounts for the
            // balance recalculation.
            existing.Lines = fresh;
        }

        private static void NumberLines(IEnumerable<JournalEntryLine> lines)
        {
            // Numbering starts at 1 and follows enumeration order, so it matches the order the
            // caller built.
            var i = 1;
            foreach (var line in lines)
                line.LineIndex = i++;
        }

        private async Task RecalculateAccountBalances(IEnumerable<Guid> accountIds)
        {
            // Distinct ensures an account touched by several lines is recalculated, and saved,
            // only once.
            foreach (var id in accountIds.Distinct().ToList())
                await RecalculateAccountBalance(id);
        }

        /// <summary>
        /// Reads the first settings row without tracking; the result is null when the table is
        /// empty.
        /// </summary>
        private Task<Setting?> GetSetting() => _context.Setting.AsNoTracking().FirstOrDefaultAsync();
    }
}
