/*
 * Builds a cash flow statement for a date range from journal entry lines. It first finds the cash
 * and bank accounts. The opening balance is the net debit of their lines dated before the range.
 * Each cash line inside the range is split across the non-cash lines of its own journal entry, in
 * proportion to their credit-minus-debit amounts. Each share is filed as operating, investing or
 * financing by the offsetting account's types, and the totals and closing cash are summed from
 * those shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Interface.Accounting;

namespace Infrastructure.Implementation.Accounting
{
    public partial class FinalAccountingReportRepository : IFinalAccountingReportRepository
    {
        // ─────────────────────────────────────────────────────────────
        // 7. GET CASH FLOW STATEMENT
        // ─────────────────────────────────────────────────────────────
        public async Task<CashFlowStatementDto> GetCashFlowStatementAsync(DateTime from, DateTime to)
        {
            // The section lists are created here so that callers get empty lists, not null, even
            // on the early return below.
            var dto = new CashFlowStatementDto
            {
                FromDate = from,
                ToDate = to,
                OperatingActivities = new List<CashFlowLineDto>(),
                InvestingActivities = new List<CashFlowLineDto>(),
                FinancingActivities = new List<CashFlowLineDto>()
            };

            // 找出所有 Cash/Bank 账户
            var cashAccounts = await _context.Accounts
                .AsNoTracking()
                .Where(a => a.Type == AccountType.Cash || a.Type == AccountType.Bank)
                .Select(a => a.ID)
                .ToListAsync();
            // With no cash or bank accounts, the result comes back before the opening balance or
            // any total is computed.
            if (!cashAccounts.Any()) return dto;

            // 期初现金余额
            dto.CashAtBeginning = await _context.JournalEntryLines
                .AsNoTracking()
                .Where(l => cashAccounts.Contains(l.AccountId) && l.Header.Date < from)
                .SumAsync(l => l.Debit - l.Credit);

            // 期间净现金——按对方科目逐笔摊派
            var cashGLLines = await _context.JournalEntryLines
                .AsNoTrackingWithIdentityResolution()
                .Include(l => l.Header).ThenInclude(h => h.Lines).ThenInclude(l => l.Account)
                .Where(l => cashAccounts.Contains(l.AccountId) && l.Header.Date >= from && l.Header.Date <= to)
                .ToListAsync();

            // Each in-range cash line allocates its own amount separately, so an entry with two
            // cash lines is allocated once per cash line.
            foreach (var gl in cashGLLines)
            {
                // A line with a positive debit counts as cash in and its credit is ignored. Any
                // other line counts as cash out of its credit, which is zero when both sides are
                // zero.
                bool isCashIn  = gl.Debit  > 0;
                decimal amount = isCashIn ? gl.Debit : gl.Credit;
                // Other cash lines in the same entry are excluded, so an entry that touches only
                // cash accounts adds no activity line.
                var others     = gl.Header.Lines
                    .Where(o => !cashAccounts.Contains(o.AccountId))
                    .ToList();
                // The cash amount is shared across the offsetting lines in proportion to their net amounts.
                decimal totalOther = others.Sum(o => o.Credit - o.Debit);
                foreach (var o in others)
                {
                    // 按对方科目类型归类
                    string activity = "Operating";
                    // Final account types not listed below keep the Operating default.
                    switch (o.Account.FinalAccountType)
                    {
                        case FinalAccountType.Revenue:
                        case FinalAccountType.Expense:
                            activity = "Operating"; break;
                        case FinalAccountType.BalanceSheet:
                            switch (o.Account.Type)
                            {
                                case AccountType.FixedAssets:
                                    activity = "Investing"; break;
                                case AccountType.LongTermDebt:
                                case AccountType.OwnersEquity:
                                    activity = "Financing"; break;
                                default: // *Assets / *Liabilities 都视作 Operating
                                    activity = "Operating"; break;
                            }
                            break;
                    }

                    // For example, 100 debited to cash against revenue credited 60 and payables
                    // credited 40 gives a total of 100 and shares of 60 and 40. A zero total gives
                    // every share zero.
                    var line = new CashFlowLineDto
                    {
                        AccountNo = o.Account.No,
                        AccountName = o.Account.Name ?? "Unknown",
                        NetCash = totalOther == 0 ? 0 : (isCashIn ? amount : -amount) * (o.Credit - o.Debit) / totalOther
                    };
                    // A share of zero falls to the else branch and sets CashOut to zero.
                    if (line.NetCash > 0) line.CashIn = line.NetCash; else line.CashOut = -line.NetCash;

                    if (activity == "Investing")       dto.InvestingActivities.Add(line);
                    else if (activity == "Financing")  dto.FinancingActivities.Add(line);
                    else                               dto.OperatingActivities.Add(line);
                }
            }

            dto.CashFromOperations    = dto.OperatingActivities.Sum(x => x.NetCash);
            dto.NetCashFromInvesting  = dto.InvestingActivities.Sum(x => x.NetCash);
            dto.NetCashFromFinancing  = dto.FinancingActivities.Sum(x => x.NetCash);
            dto.NetChangeInCash       = dto.CashFromOperations + dto.NetCashFromInvesting + dto.NetCashFromFinancing;
            // Closing cash is derived from the opening balance plus the allocated shares, not
            // queried from the ledger.
            dto.CashAtEnd             = dto.CashAtBeginning + dto.NetChangeInCash;

            return dto;
        }
    }
}
