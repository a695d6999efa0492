/*
 * Computes and posts a currency revaluation for every account whose currency matches the given
 * one. The preview sums each account's foreign and local debits minus credits from journal lines
 * dated up to the cutoff. It restates the foreign balance at the new rate and keeps accounts whose
 * restated local balance differs by more than 0.001. Execution reruns that preview and turns each
 * difference into a pair of opposite local-currency lines. It then hands the resulting single
 * approved journal to the journal repository to store.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Interface.Accounting;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Repository.Accounting
{
    public class CurrencyRevaluationRepository : ICurrencyRevaluationRepository
    {
        private readonly AppDbContext _context;
        /// <summary>
        /// Stores the finished revaluation journal; this class only builds it.
        /// </summary>
        private readonly IJournalRepository _journalRepository;

        public CurrencyRevaluationRepository(AppDbContext context, IJournalRepository journalRepository)
        {
            _context = context;
            _journalRepository = journalRepository;
        }

        public async Task<List<CurrencyRevaluationPreviewDto>> GetRevaluationPreviewAsync(
            Guid currencyId, decimal newRate, DateTime asOfDate)
        {
            // 1. Get all accounts that have this currency
            var accountIds = await _context.Accounts
                .AsNoTracking()
                .Where(a => a.CurrencyId == currencyId)
                .Select(a => new { a.ID, a.Name, a.No })
                .ToListAsync();

            // With no matching accounts, the journal-line query is skipped and an empty list is
            // returned.
            if (!accountIds.Any())
                return new List<CurrencyRevaluationPreviewDto>();

            var accountIdList = accountIds.Select(a => a.ID).ToList();

            // 2. Calculate foreign balance from journal lines for each account
            var journalBalances = await _context.JournalEntryLines
                .AsNoTracking()
                .Where(l => accountIdList.Contains(l.AccountId)
                          && l.Header!.Date <= asOfDate)
                .GroupBy(l => l.AccountId)
                .Select(g => new
                {
                    AccountId = g.Key,
                    // Balance in the revaluation currency (sum of foreign debits - foreign credits)
                    ForeignBalance = g.Sum(l => (decimal?)l.ForeignDebit ?? 0m)
                                   - g.Sum(l => (decimal?)l.ForeignCredit ?? 0m),
                    // Local currency balance
                    LocalBalance = g.Sum(l => (decimal?)l.Debit ?? 0m)
                                 - g.Sum(l => (decimal?)l.Credit ?? 0m)
                })
                .ToListAsync();

            // 3. Build preview
            var result = new List<CurrencyRevaluationPreviewDto>();
            // An account with no lines up to the cutoff has no group, so both balances fall back
            // to zero and the balance check below drops it.
            foreach (var acc in accountIds)
            {
                var balance = journalBalances.FirstOrDefault(b => b.AccountId == acc.ID);
                var foreignBal = balance?.ForeignBalance ?? 0m;
                var localBal = balance?.LocalBalance ?? 0m;

                // Example: foreign 1,000 at new rate 1.25 with local 1,200 gives a new local
                // balance of 1,250 and a difference of +50.
                var newLocalBalance = foreignBal * newRate;
                var difference = newLocalBalance - localBal;

                // Only report accounts that have a balance and a noticeable difference
                if (foreignBal != 0m || localBal != 0m)
                {
                    // Differences of 0.001 or less are not reported, so every reported difference
                    // is clearly non-zero. An account holding only a local balance (foreign 0,
                    // local 200) still reports a difference of -200.
                    if (Math.Abs(difference) > 0.001m)
                    {
                        result.Add(new CurrencyRevaluationPreviewDto
                        {
                            AccountId = acc.ID,
                            AccountName = acc.Name,
                            AccountNo = acc.No.ToString(),
                            ForeignBalance = foreignBal,
                            LocalBalance = localBal,
                            NewLocalBalance = newLocalBalance,
                            Difference = difference
                        });
                    }
                }
            }

            return result;
        }

        public async Task<bool> ExecuteRevaluationAsync(RevaluationExecutionDto input)
        {
            // The adjustment is recomputed here rather than taken from the caller, so the posted
            // amounts match a preview run with the same currency, rate and date.
            var preview = await GetRevaluationPreviewAsync(input.CurrencyId, input.NewRate, input.Date);

            if (!preview.Any()) return false;

            // A currency that isn't found only affects the descriptions, which then read
            // "Unknown".
            var currencyName = (await _context.Currency.AsNoTracking().FirstOrDefaultAsync(x => x.ID == input.CurrencyId))?.Name ?? "Unknown";

            // Create a single journal header for the revaluation
            var journal = new JournalEntry
            {
                Date = input.Date,
                Description = $"Currency Revaluation: {currencyName} at Rate {input.NewRate}",
                JournalEntryType = JournalEntryType.Revaluation,
                Status = JournalEntryStatus.Approved,
                CurrencyId = null,
                ExchangeRate = 1m,
                Lines = new List<JournalEntryLine>()
            };

            // Each item adds one account line and one mirrored gain/loss line of the same amount,
            // so total debits equal total credits.
            foreach (var item in preview)
            {
                // Adjust the Account Balance (Bank, Receivable, etc.)
                var adjustLine = new JournalEntryLine
                {
                    AccountId = item.AccountId,
                    Description = $"Revaluation {currencyName}",
                    CurrencyId = input.CurrencyId,
                    ExchangeRate = input.NewRate,
                    ForeignDebit = 0m,
                    ForeignCredit = 0m,
                };

                // A positive difference means the local balance is too low and is debited: +50
                // gives debit 50, while -30 gives credit 30.
                if (item.Difference > 0)
                {
                    adjustLine.Debit = item.Difference;
                    adjustLine.Credit = 0;
                }
                else
                {
                    adjustLine.Debit = 0;
                    adjustLine.Credit = Math.Abs(item.Difference);
                }
                journal.Lines.Add(adjustLine);

                // Add the Exact Inverse into the Exchange Rate Gain / Loss account
                var gainLossLine = new JournalEntryLine
                {
                    AccountId = input.GainLossAccountId,
                    Description = $"Exch Diff: {item.AccountName}",
                    CurrencyId = null,
                    ExchangeRate = 1m,
                    ForeignDebit = 0m,
                    ForeignCredit = 0m
                };

                // The gain/loss line takes the opposite side: +50 on the account becomes a credit
                // of 50 here.
                if (item.Difference > 0)
                {
                    gainLossLine.Debit = 0;
                    gainLossLine.Credit = item.Difference;
                }
                else
                {
                    gainLossLine.Debit = Math.Abs(item.Difference);
                    gainLossLine.Credit = 0;
                }
                journal.Lines.Add(gainLossLine);
            }

            // The preview was non-empty and each item added lines, so this branch is taken
            // whenever execution gets this far.
            if (journal.Lines.Any())
            {
                await _journalRepository.CreateEntry(journal);
                return true;
            }

            return false;
        }
    }
}
