/*
 * Builds an account statement for one account: an optional opening-balance row, then one row per
 * journal line in the period, each carrying a running balance. Amounts are reported in local
 * currency or, when a currency is chosen, in that currency. Lines already in that currency use
 * their foreign amounts, and all other lines have their local amounts divided by a single exchange
 * rate. The period start can be moved to just after the account's latest reconciliation, and the
 * opening balance then covers everything up to and including the reconciled line. All reads are
 * no-tracking queries on the shared context.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General;
using DomainServices.Interface.Accounting;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.Accounting
{
    public partial class FinalAccountingReportRepository : IFinalAccountingReportRepository
    {
        /// <summary>
        /// The first row is the opening balance unless it is hidden. Later rows are ordered by
        /// date, then by creation time, and each row's Balance is the cumulative balance after that
        /// row, or null when it is exactly zero.
        /// </summary>
        public async Task<IEnumerable<AccountStatementDto>> GetAccountStatement(AccountStatementFilterDto filter)
        {
            // These defaults apply when no currency is requested or when no line in it has a
            // positive rate; a rate of 1 leaves local amounts unchanged.
            var currencyRate = 1m;
            var currencyName = "Local";
            var from = filter.From;
            var to = filter.To;

            // If currency specified, take the exchange rate of the latest transaction in that currency
            if (filter.CurrencyId.HasValue)
            {
                // The rate comes from the newest line, by header date, in the requested currency
                // with a positive rate, and that one rate converts every other line.
                var firstCurLine = await _context.JournalEntryLines.AsNoTracking()
                    .Include(l => l.Currency)
                    .Where(l => l.CurrencyId == filter.CurrencyId.Value && l.ExchangeRate > 0)
                    .OrderByDescending(l => l.Header.Date)
                    .FirstOrDefaultAsync();
                
                if (firstCurLine != null)
                {
                    currencyRate = firstCurLine.ExchangeRate > 0 ? firstCurLine.ExchangeRate : 1m;
                    currencyName = firstCurLine.Currency?.Name ?? "Foreign";
                }
            }

            // This stays null unless FromLastMatch is set and the account has a reconciliation;
            // when set, it marks the last reconciled line.
            Guid? startAfterLineId = null;
            if (filter.FromLastMatch)
            {
                // Only the latest reconciliation for the account, by ReconciliationDate, is used.
                var lastRec = await _context.AccountReconciliations.AsNoTracking()
                    .Where(r => r.AccountId == filter.AccountId)
                    .OrderByDescending(r => r.ReconciliationDate)
                    .FirstOrDefaultAsync();

                if (lastRec != null)
                {
                    startAfterLineId = lastRec.LastJournalEntryLineId;
                    // Start the statement from the date of the last reconciled line
                    var lastMatchLine = await _context.JournalEntryLines.AsNoTracking()
                        .Include(l => l.Header)
                        .FirstOrDefaultAsync(l => l.ID == lastRec.LastJournalEntryLineId);
                    
                    if (lastMatchLine != null)
                    {
                        // Moving the start date here also dates the opening row one day before the
                        // reconciled line's date.
                        from = lastMatchLine.Header.Date;
                    }
                }
            }

            // This is the base query for all lines of the account, narrowed below to build the
            // opening-balance set.
            var query = _context.JournalEntryLines.AsNoTracking()
                .Include(l => l.Header)
                .Where(l => l.AccountId == filter.AccountId);

            // 1. Calculate Opening Balance (before 'from' or before the reconciliation start point)
            IQueryable<JournalEntryLine> openingQuery;
            if (startAfterLineId.HasValue)
            {
                var matchLine = await _context.JournalEntryLines.AsNoTracking()
                    .Include(l => l.Header)
                    .FirstOrDefaultAsync(l => l.ID == startAfterLineId.Value);
                
                if (matchLine != null)
                {
                    // The opening set holds lines dated before the reconciled line, or on the same
                    // date with CreatedAt not later than it, so the reconciled line itself is
                    // included. The period filter below uses the exact opposite test, so each line
                    // lands in one set or the other.
                    openingQuery = query.Where(l => l.Header.Date < matchLine.Header.Date || 
                                                  (l.Header.Date == matchLine.Header.Date && l.Header.CreatedAt <= matchLine.Header.CreatedAt));
                }
                else
                {
                    // When the reconciled line can't be loaded, this falls back to a plain
                    // calendar-day cut at from, ignoring time of day.
                    openingQuery = query.Where(l => l.Header.Date.Date < from.Date);
                }
            }
            else
            {
                openingQuery = query.Where(l => l.Header.Date.Date < from.Date);
            }
            
            // The lines are summed in memory because the currency rule is chosen per line.
            var openingLines = await openingQuery.ToListAsync();

            decimal openingBalance = 0;
            foreach (var line in openingLines)
            {
                // With a currency chosen, lines in it add foreign debit minus credit, and the
                // others are converted. For example, a local debit of 150 with credit 0 at rate
                // 3.75 adds 40. Rounding to 4 decimals happens per line, before summing.
                if (filter.CurrencyId.HasValue)
                {
                    if (line.CurrencyId == filter.CurrencyId.Value)
                        openingBalance += line.ForeignDebit - line.ForeignCredit;
                    else
                        openingBalance += Math.Round((line.Debit - line.Credit) / currencyRate, 4);
                }
                else
                    openingBalance += line.Debit - line.Credit;
            }

            var result = new List<AccountStatementDto>();

            if (!filter.HideOpeningBalance)
            {
                // The opening row has no debit or credit and is dated the day before from.
                result.Add(new AccountStatementDto
                {
                    Date = from.Date.AddDays(-1),
                    Description = "رصيد افتتاحي",
                    Balance = openingBalance == 0 ? (decimal?)null : openingBalance,
                    CurrencyName = currencyName
                });
            }

            var periodLines = _context.JournalEntryLines.AsNoTracking()
                .Include(l => l.Header)
                .Include(l => l.Currency)
                .Where(l => l.AccountId == filter.AccountId);

            if (startAfterLineId.HasValue)
            {
                var matchLine = await _context.JournalEntryLines.AsNoTracking()
                    .Include(l => l.Header)
                    .FirstOrDefaultAsync(l => l.ID == startAfterLineId.Value);
                
                if (matchLine != null)
                {
                    // This keeps lines strictly after the reconciled line in date and creation
                    // order, capped at the to day. No from bound applies, because the reconciled
                    // line decides the start.
                    periodLines = periodLines.Where(l => l.Header.Date > matchLine.Header.Date || 
                                                        (l.Header.Date == matchLine.Header.Date && l.Header.CreatedAt > matchLine.Header.CreatedAt));
                    periodLines = periodLines.Where(l => l.Header.Date.Date <= to.Date);
                }
                else
                {
                    // Without a usable reconciled line, the period is the inclusive day range
                    // from..to, comparing dates only.
                    periodLines = periodLines.Where(l => l.Header.Date.Date >= from.Date && l.Header.Date.Date <= to.Date);
                }
            }
            else
            {
                periodLines = periodLines.Where(l => l.Header.Date.Date >= from.Date && l.Header.Date.Date <= to.Date);
            }

            // This order must match the opening-set split, with CreatedAt breaking ties between
            // lines on the same date, because the running balance depends on it.
            var lines = await periodLines
                .OrderBy(l => l.Header.Date)
                .ThenBy(l => l.Header.CreatedAt)
                .ToListAsync();

            // Opposite-account names are loaded in one query for the distinct IDs rather than once
            // per line.
            var oppositeIds = lines.Where(l => l.OppositeAccountId.HasValue).Select(l => l.OppositeAccountId.Value).Distinct().ToList();
            var oppositeNames = await _context.Accounts.AsNoTracking()
                .Where(a => oppositeIds.Contains(a.ID))
                .ToDictionaryAsync(a => a.ID, a => a.Name);

            foreach (var line in lines)
            {
                var debit = line.Debit;
                var credit = line.Credit;

                // This uses the same rule as the opening balance: foreign amounts for the chosen
                // currency, other lines divided by the rate and rounded to 4 decimals, and local
                // amounts unchanged when no currency is chosen.
                if (filter.CurrencyId.HasValue && line.CurrencyId == filter.CurrencyId.Value)
                {
                    debit = line.ForeignDebit;
                    credit = line.ForeignCredit;
                }
                else if (filter.CurrencyId.HasValue)
                {
                    debit = Math.Round(line.Debit / currencyRate, 4);
                    credit = Math.Round(line.Credit / currencyRate, 4);
                }

                // openingBalance continues as the running balance. For example, an opening of 70
                // followed by a line with credit 20 shows 50 on that row.
                openingBalance += debit - credit;
                
                // This fixed label is used when the line has no opposite account or its name was
                // not found.
                string oppName = "مذكورين";
                if (line.OppositeAccountId.HasValue && oppositeNames.TryGetValue(line.OppositeAccountId.Value, out var name))
                    oppName = name;

                // Debit and Credit are in the reported currency, while ForeignDebit,
                // ForeignCredit, ExchangeRate and CurrencyName come straight from the line; zero
                // amounts become null. Sales and Purchase entries count as returns when the header
                // description contains "Return" or its Arabic equivalent, and Receipt and Payment
                // entries both open the compound voucher screen.
                result.Add(new AccountStatementDto
                {
                    Date = line.Header.Date,
                    Description = line.Description ?? line.Header.Description,
                    ReferenceNumber = line.Header.ReferenceNumber ?? "",
                    Debit = debit == 0 ? (decimal?)null : debit,
                    Credit = credit == 0 ? (decimal?)null : credit,
                    ForeignDebit = line.ForeignDebit == 0 ? (decimal?)null : line.ForeignDebit,
                    ForeignCredit = line.ForeignCredit == 0 ? (decimal?)null : line.ForeignCredit,
                    ExchangeRate = line.ExchangeRate == 0 ? (decimal?)null : line.ExchangeRate,
                    CurrencyName = line.Currency?.Name ?? "",
                    Balance = openingBalance == 0 ? (decimal?)null : openingBalance,
                    JournalEntryLineId = line.ID,
                    JournalEntryId = line.HeaderId,
                    DocumentNo = line.Header.No,
                    OppositeAccountName = oppName,
                    ScreenType = line.Header.JournalEntryType switch 
                    {
                        JournalEntryType.Journal => ScreenType.JournalVoucher,
                        JournalEntryType.Opening => ScreenType.OpeningJournal,
                        JournalEntryType.Compound => ScreenType.ComplexVoucher,
                        JournalEntryType.Sales => line.Header.Description.Contains("Return") || line.Header.Description.Contains("مرتجع") ? ScreenType.SalesReturnInvoice : ScreenType.SalesInvoice,
                        JournalEntryType.Purchase => line.Header.Description.Contains("Return") || line.Header.Description.Contains("مرتجع") ? ScreenType.PurchaseReturnInvoice : ScreenType.PurchaseInvoice,
                        JournalEntryType.Receipt => ScreenType.ComplexVoucher,
                        JournalEntryType.Payment => ScreenType.ComplexVoucher,
                        _ => ScreenType.None
                    },
                    DocumentTypeName = line.Header.JournalEntryType switch 
                    {
                        JournalEntryType.Journal => "قيد يومية",
                        JournalEntryType.Opening => "قيد افتتاحي",
                        JournalEntryType.Compound => "سند قيد",
                        JournalEntryType.Sales => line.Header.Description.Contains("Return") || line.Header.Description.Contains("مرتجع") ? "مرتجع مبيعات" : "فاتورة مبيعات",
                        JournalEntryType.Purchase => line.Header.Description.Contains("Return") || line.Header.Description.Contains("مرتجع") ? "مرتجع مشتريات" : "فاتورة مشتريات",
                        JournalEntryType.Receipt => "سند قبض",
                        JournalEntryType.Payment => "سند صرف",
                        _ => "مستند"
                    }
                });
            }

            // With the opening row hidden and no lines in range, the list is empty.
            return result;
        }
    }
}
