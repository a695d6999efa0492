/*
 * Builds a trial balance for the final-accounts report. Opening and period debit and credit totals
 * per account are summed in the database, optionally divided by a weighted average exchange rate
 * for one currency, and turned into one row per account. The rows go to AggregateToParents, then
 * net balance fields are derived, account-kind and zero filters are applied, and
 * SortHierarchically orders the result using the full dictionary.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Interface.Accounting;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.Accounting
{
    public partial class FinalAccountingReportRepository : IFinalAccountingReportRepository
    {
        public async Task<IEnumerable<TrialBalanceDto>> GetFinalAccountingReportAsync(
            TrialBalanceFilterDto filter)
        {
            // Only the date part of each bound is used: a line dated on From counts as period
            // activity, earlier lines count as opening, and lines after To are excluded.
            var toDate = filter.To.Date;
            var fromDate = filter.From.Date;

            // A null FinalAccountType keeps every account; otherwise the enum is compared as an
            // int.
            var accounts = await _context.Accounts
               .AsNoTracking()
               .Where(a => filter.FinalAccountType == null || (int)a.FinalAccountType == filter.FinalAccountType)
               .ToListAsync();
            var entryTotals = await _context.JournalEntryLines.AsNoTracking()
                .Where(l => l.Header.Date.Date <= toDate)
                .GroupBy(l => l.AccountId)
                .Select(g => new
                {
                    AccountId = g.Key,
                    OpDr = g.Where(l => l.Header.Date.Date < fromDate).Sum(l => l.Debit),
                    OpCr = g.Where(l => l.Header.Date.Date < fromDate).Sum(l => l.Credit),
                    TrDr = g.Where(l => l.Header.Date.Date >= fromDate).Sum(l => l.Debit),
                    TrCr = g.Where(l => l.Header.Date.Date >= fromDate).Sum(l => l.Credit)
                })
                .ToListAsync();

            // Grouping by AccountId makes each key unique, so ToDictionary cannot hit a duplicate.
            var entryTotalsDict = entryTotals.ToDictionary(b => b.AccountId);


            // Stays 1 when no currency is given or no matching lines exist, which leaves amounts
            // unchanged.
            decimal revaluationRate = 1.00m ;
            if (filter.CurrencyId != null)
            {
                // Weighted average rate over lines in the chosen currency up to To, weighted by
                // debit plus credit; e.g. 100 at rate 2 and 300 at rate 4 gives 1400 / 400 = 3.5.
                // Grouping on a constant yields one group, or none when no line matches.
                var currencyRateStat = await _context.JournalEntryLines.AsNoTracking()
               .Where(l =>
                   l.Header.Date.Date <= toDate &&
                   l.CurrencyId == filter.CurrencyId.Value &&
                   l.ExchangeRate > 0
               )
               .GroupBy(l => 1)
               .Select(g => new
               {
                   TotalAmount = g.Sum(l => l.Debit + l.Credit),
                   WeightedSum = g.Sum(l => l.ExchangeRate * (l.Debit + l.Credit))
               })
               .FirstOrDefaultAsync();

                // The TotalAmount check keeps the division from dividing by zero.
                if (currencyRateStat != null && currencyRateStat.TotalAmount > 0)
                {

                    revaluationRate = currencyRateStat.WeightedSum / currencyRateStat.TotalAmount;
                }
            }


            //ساخت دیکشنری نتیجه
            var flatDict = new Dictionary<Guid, TrialBalanceDto>();
            foreach (var a in accounts)
            {
                decimal opDr = 0, opCr = 0, trDr = 0, trCr = 0;
                // Accounts with no lines in range keep zero totals; lines on accounts removed by
                // the type filter are never read.
                if (entryTotalsDict.TryGetValue(a.ID, out var b))
                {
                    opDr = b.OpDr;
                    opCr = b.OpCr;
                    trDr = b.TrDr;
                    trCr = b.TrCr;
                }
                // Each amount is divided by the rate and rounded to 2 decimals, so 700 at rate 3.5
                // becomes 200.
                var row = new TrialBalanceDto
                {
                    ID = a.ID,
                    ParentId = a.ParentAccountId,
                    AccountNo = a.No,
                    AccountName = a.Name,
                    FinalAccountType = a.FinalAccountType,
                    IsSub = a.IsSub,
                    OpeningDebit = Math.Round(opDr / revaluationRate, 2),
                    OpeningCredit = Math.Round(opCr / revaluationRate, 2),
                    TransactionDebit = Math.Round(trDr / revaluationRate, 2),
                    TransactionCredit = Math.Round(trCr / revaluationRate, 2)
                };
                flatDict[a.ID] = row;
            }
            // Runs before the net figures so they reflect whatever this call changes in the rows.
            AggregateToParents(flatDict);
            foreach (var row in flatDict.Values)
            {
                var d = row.OpeningDebit.GetValueOrDefault() + row.TransactionDebit.GetValueOrDefault();
                var c = row.OpeningCredit.GetValueOrDefault() + row.TransactionCredit.GetValueOrDefault();
                // Example: opening debit 50, period debit 30 and period credit 100 give net -20,
                // so NetCredit is 20, FinalBalance is 20 and IsDebitBalance is false; a zero net
                // leaves both net fields null and counts as a debit balance.
                var net = d - c;
                row.NetDebit = net > 0 ? net : null;
                row.NetCredit = net < 0 ? -net : null;
                row.FinalBalance = Math.Abs(net);
                row.IsDebitBalance = net >= 0;
                row.OpeningDebit = GetNumberNullable(row.OpeningDebit);
                row.OpeningCredit = GetNumberNullable(row.OpeningCredit);
                row.TransactionDebit = GetNumberNullable(row.TransactionDebit);
                row.TransactionCredit = GetNumberNullable(row.TransactionCredit);
            } 
            IEnumerable<TrialBalanceDto> items = flatDict.Values.AsEnumerable();

             // AccountTypeFilter 1 keeps rows with IsSub false and 2 keeps IsSub true; any other
             // value keeps all rows.
             if (filter.AccountTypeFilter == 1)
                 items = items.Where(a => a.IsSub == false);
             else if (filter.AccountTypeFilter == 2)
                 items = items.Where(a => a.IsSub == true);

            // Checks values already passed through GetNumberNullable, with nulls counted as zero;
            // net fields are not checked.
            if (filter.HideZero)
                items = items.Where(x =>
                    x.OpeningDebit.GetValueOrDefault() != 0 ||
                    x.OpeningCredit.GetValueOrDefault() != 0 ||
                    x.TransactionDebit.GetValueOrDefault() != 0 ||
                    x.TransactionCredit.GetValueOrDefault() != 0);
            // The filtered list and the unfiltered dictionary are both handed to
            // SortHierarchically.
            return SortHierarchically(items.ToList(), flatDict);
        }
    }
}
