/*
 * Builds three accounting reports from journal entry lines through the EF Core context: a paged
 * account statement, a trial balance and a cash flow statement. The account statement composes its
 * queries from private helpers in a fixed order. ApplyCommonFilters, which ends in
 * ApplyPeriodsAndOppositeAccounts, narrows the lines; ApplySorting gives them a total order; and
 * ApplyPagination cuts one page from that order, so paging repeats only when sorting comes first.
 * For pages after the first, the statement derives an opening balance from lines before or around
 * the page, using ComputeOpeningBalanceAsync or window sums. While probing the previous page it
 * changes filter.Page and then puts the old value back. The trial balance and cash flow reports
 * each build their rows in one large query, then narrow, sort or regroup them in memory, while
 * GetInvoiceLinesCacheAsync maps invoice header ids to item detail lines.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.Accounting;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.Accounting
{
    public partial class FinalAccountingReportRepository : IFinalAccountingReportRepository
    {
        // ══════════════════════════════════════════════════════════════════════════
        // بيان حساب
        // ══════════════════════════════════════════════════════════════════════════
#nullable enable
        public async Task<IEnumerable<AccountStatementDto>> GetAccountStatementLinesAsync(
            AccountStatementFilterDto filter)
        {
            // ══════════════════════════════════════════════════════════════
            // ① قواعد "رقم معيّن": من يوم=إلى يوم ⇒ لوح الحركات
            // ② detailed=true ⇒ بيان مختصر (حسابات ثانوية)
            // ③ detailed=false+summary=true ⇒ بيان تفصيلي (قيود يومية)
            // ══════════════════════════════════════════════════════════════
            bool hasFilterPeriod =
                filter.FromDate.HasValue && filter.ToDate.HasValue &&
                filter.FromDate.Value.Date == filter.ToDate.Value.Date;

            // hasFilterPeriod above holds only when FromDate and ToDate are both set and fall on
            // the same calendar day, whatever their times. showSummary, taken from
            // filter.Detailed, decides whether pages after the first get an opening balance
            // computed below.
            bool showSummary = filter.Detailed;
            // showDetails needs filter.Summary and is forced off for a same-day period; it is read
            // only in the empty-page test further down.
            bool showDetails = filter.Summary && !hasFilterPeriod;

            // Collects the opening rows produced before the grouped page rows; it is returned as
            // it stands only on the empty-page path.
            var lines = new List<AccountStatementDto>();

            // Stays 0 on the first page, when showSummary is false, and after a same-day opening
            // row has been emitted; otherwise it carries the net debit minus credit of lines
            // before the page into RemainingBalance.
            decimal openingBalance = 0;
            string openingText =
                showSummary && filter.Page > 1 &&
                filter.ToDate.HasValue &&
                !filter.IncludeCurrentDayInComputation
                    ? filter.ToDate.Value.ToString("yyyy-MM-dd")
                    : "رصيد سابق";

            // Shared base query for every opening-balance probe below: one account, active lines,
            // the date rules of ApplyCommonFilters, currency, period and opposite-account filters.
            // It is only composed here; each await below runs its own SQL.
            var tempQuery = ApplyCommonFilters(
                _context.JournalEntryLine, filter);

            // Only pages after the first get an opening balance; page 1 starts from zero.
            if (showSummary && filter.Page > 1)
            {
                // Forward mode measures the opening up to the last line of the current page. It is
                // used when the current day is included or there is no ToDate; the else branch
                // covers the remaining case.
                if (filter.IncludeCurrentDayInComputation == true ||
                    filter.ToDate == null)
                {
                    // ── Forward pagination ──────

                    // Find the page boundary (Take(PageSize) → last element →
                    // DateTime + 1s), then use its TypeOfBalanceID.
                    var pageBoundaryQuery = ApplySorting(tempQuery, filter);
                    // The second OrderBy starts a new ordering, so the page is cut from one total
                    // order (key, DebitCredit, ID). ApplyPagination already takes PageSize rows,
                    // so the extra Take keeps the same rows, and LastOrDefaultAsync returns the
                    // last row of the current page, or null when the page is empty.
                    var pageBoundaryLine = await ApplyPagination(
                        ApplySorting(pageBoundaryQuery, filter), filter)
                        .Take(filter.PageSize)
                        .LastOrDefaultAsync();

                    // Null means no boundary line was found; the fallback sum below is chosen in
                    // that case.
                    DateTime? openingEndDate = null;
                    if (pageBoundaryLine != null)
                    {
                        // One second past the boundary line, so the early path of
                        // ComputeOpeningBalanceAsync, which keeps lines strictly before this
                        // moment, includes the boundary line and anything else in the same second.
                        // A line at 10:15:30 gives a cutoff of 10:15:31.
                        openingEndDate = pageBoundaryLine.DateTime.AddSeconds(1);

                        // If the page boundary line has its own TypeOfBalance,
                        // cut off the opening at THAT charge's date instead.
                        if (pageBoundaryLine.TypeOfBalanceID != null)
                        {
                            // Anchor: the newest debit line of the same account and
                            // TypeOfBalanceID at or before the cutoff. It uses the same CloseByNum
                            // rule as ComputeOpeningBalanceAsync: a null filter value matches
                            // lines whose CloseByNum is null or empty, and any other value must
                            // match exactly.
                            var anchor = await _context.JournalEntryLine
                                .Where(l =>
                                    l.AccountId == filter.AccountId &&
                                    l.TypeOfBalanceID == pageBoundaryLine.TypeOfBalanceID &&
                                    l.Debit > 0 &&
                                    l.DateTime <= pageBoundaryLine.DateTime.AddSeconds(1) &&
                                    (filter.CloseByNum == null
                                        ? l.CloseByNum == null || l.CloseByNum == ""
                                        : l.CloseByNum == filter.CloseByNum))
                                .OrderByDescending(l => l.DateTime)
                                .FirstOrDefaultAsync();

                            // When an anchor exists, the cutoff moves to the anchor's own DateTime
                            // with no extra second, so the early path of
                            // ComputeOpeningBalanceAsync stops just before it. With no anchor, the
                            // boundary-plus-one-second cutoff stays.
                            if (anchor != null)
                                openingEndDate = anchor.DateTime;
                        }
                    }

                    // The cutoff is only null when the page came back empty. Without FromDate,
                    // every line counts toward the opening.
                    if (openingEndDate == null)
                    {
                        // Fallback: opening = simple sum(debit) − sum(credit) of all prior lines
                        openingBalance = await ApplyCommonFilters(
                            _context.JournalEntryLine.AsQueryable(), filter)
                            .Where(l => filter.FromDate == null || l.DateTime < filter.FromDate)
                            .SumAsync(l => l.Debit) -
                        await ApplyCommonFilters(
                            _context.JournalEntryLine.AsQueryable(), filter)
                            .Where(l => filter.FromDate == null || l.DateTime < filter.FromDate)
                            .SumAsync(l => l.Credit);
                    }
                    else
                    {
                        // Passes tempQuery, so the opening is computed under the same filters as
                        // the page. Which formula applies depends on whether TypeOfBalanceId,
                        // CloseByNum or the driven-invoice filters are set.
                        openingBalance = await ComputeOpeningBalanceAsync(
                            tempQuery,
                            filter, openingEndDate.Value);
                    }
                }
                else if (filter.IncludeCurrentDayInComputation != true &&
                         filter.ToDate != null)
                {
                    // ── Backward pagination: sum(all) − gap formula ──────
                    var pageSizeCheckQuery = ApplySorting(tempQuery, filter);
                    // Backward mode: ToDate is set and the current day is excluded. This composes
                    // the current page of the sorted base query, which is reused for the row count
                    // and for the earliest DateTime on the page.
                    var countFromCutQueryChecker = ApplyPagination(
                        ApplySorting(pageSizeCheckQuery, filter), filter);

                    // Number of rows on the current page: PageSize for a full page, fewer on a
                    // last partial page, and 0 past the end.
                    int offsetCount = await countFromCutQueryChecker
                        .Select(l => l.ID).CountAsync();

                    // Both window bounds start at the last tick of ToDate's day (that day plus one
                    // day minus one tick, i.e. 23:59:59.9999999). Each branch below moves one or
                    // both of them.
                    DateTime fromDateTimeAsDateTime =
                        filter.ToDate!.Value.Date.AddDays(1).AddTicks(-1);
                    // Same start value as the lower bound; every path below assigns it again
                    // before the sums run.
                    DateTime toDateTimeAsDateTime =
                        filter.ToDate!.Value.Date.AddDays(1).AddTicks(-1);

                    // Full page: the window runs from just after the earliest line on this page up
                    // to just after the earliest line of the previous page, or up to the end of
                    // ToDate's day on page 2.
                    if (offsetCount == filter.PageSize)
                    {
                        // OrderBy on the projected DateTime picks the earliest timestamp among the
                        // page's rows, while the page itself is still cut by the ApplySorting
                        // order. This branch runs only for a full page, so the sequence is not
                        // empty.
                        var firstDateTime = await countFromCutQueryChecker
                            .Select(l => l.DateTime)
                            .OrderBy(d => d)
                            .FirstOrDefaultAsync();
                        // The lower bound is inclusive, so adding one second leaves out every line
                        // in the first second of the page. An earliest time of 08:00:00 gives a
                        // bound of 08:00:01, and a line at 08:00:00.5 is also left out.
                        fromDateTimeAsDateTime = firstDateTime.AddSeconds(1);

                        // From page 3 on, the upper bound comes from the previous page, which
                        // needs a second paginated query.
                        if (filter.Page > 2)
                        {
                            // filter is shared with every helper and with the caller, so Page is
                            // saved here and restored after the probe query has run.
                            var temp = filter.Page;
                            // ApplyPagination turns Page into a Skip count when it is called, so
                            // lowering Page here makes the next composed query cover the previous
                            // page.
                            filter.Page = filter.Page - 1;
                            var countToCutQuery = ApplySorting(tempQuery, filter);
                            var countToCutQueryChecker = ApplyPagination(
                                ApplySorting(countToCutQuery, filter), filter);
                            // Earliest DateTime on the previous page; plus one second, it becomes
                            // the inclusive upper bound of the window.
                            var lastDateTime = await countToCutQueryChecker
                                .Select(l => l.DateTime).OrderBy(d => d)
                                .FirstOrDefaultAsync();
                            toDateTimeAsDateTime = lastDateTime.AddSeconds(1);
                            // Restored after the awaited query has run, so later calls see the
                            // caller's page number.
                            filter.Page = temp;
                        }
                        else
                        {
                            // On page 2 the upper bound is the end of ToDate's day, the same value
                            // it was given above.
                            toDateTimeAsDateTime = filter.ToDate!.Value.Date
                                .AddDays(1).AddTicks(-1);
                        }

                        // Opening = sum(all lines in window 1) − gap_total
                        var window1Query = tempQuery
                            .Where(l =>
                                l.DateTime <= toDateTimeAsDateTime &&
                                l.DateTime >= fromDateTimeAsDateTime);
                        // Same predicate as window1Query; the paid part of the window is summed
                        // from it.
                        var gapQuerySingle = tempQuery
                            .Where(l =>
                                l.DateTime <= toDateTimeAsDateTime &&
                                l.DateTime >= fromDateTimeAsDateTime);
                        // The opening is the net of all lines in the window minus the net of the
                        // paid ones, so only unpaid lines count. For example, an unpaid debit of
                        // 100, a paid debit of 50 and a paid credit of 20 give (150 - 20) - (50 -
                        // 20) = 100. Each SumAsync is a separate database round trip.
                        openingBalance = await window1Query
                            .SumAsync(l => l.Debit) -
                        await window1Query
                            .SumAsync(l => l.Credit) -
                        ((await gapQuerySingle.Where(l => l.IsPaid).SumAsync(l => l.Debit)) -
                         (await gapQuerySingle.Where(l => l.IsPaid).SumAsync(l => l.Credit)));
                    }
                    else
                    {
                        // Partial or empty page: the upper bound becomes the DateTime of the first
                        // row of the current page in sort order.
                        toDateTimeAsDateTime = await
                           ApplyPagination(
                               ApplySorting(tempQuery, filter), filter)
                               .Take(1)
                               .Select(l => l.DateTime)
                           .FirstOrDefaultAsync();
                        // One second earlier, so the page's first row falls outside the inclusive
                        // window: a row at 09:30:00 gives an upper bound of 09:29:59.
                        toDateTimeAsDateTime = toDateTimeAsDateTime.AddSeconds(-1);

                        // From page 3 on, the upper bound is taken again from the paginated query
                        // built below.
                        if (filter.Page > 2)
                        {
                            var temp = filter.Page;
                            // ApplySorting does not read Page, and Page is raised back before
                            // ApplyPagination runs. The query built here therefore covers the
                            // current page, and filter.Page ends with its original value.
                            filter.Page = filter.Page - 1;
                            var countQuery = ApplySorting(tempQuery, filter);
                            filter.Page = filter.Page + 1;
                            var countQueryChecker = ApplyPagination(
                                ApplySorting(countQuery, filter), filter);
                            // Earliest DateTime on that page; minus one second, it replaces the
                            // upper bound set above.
                            var lastDateTime = await countQueryChecker
                                .Select(l => l.DateTime).OrderBy(d => d)
                                .FirstOrDefaultAsync();
                            toDateTimeAsDateTime = lastDateTime.AddSeconds(-1);
                        }

                        // Opening = sum(all lines) − gap_total
                        var window1Query = tempQuery
                            .Where(l =>
                                l.DateTime <= toDateTimeAsDateTime &&
                                l.DateTime >= fromDateTimeAsDateTime);
                        // Same predicate as window1Query; used for the net of the paid lines.
                        var gapQuerySingle = tempQuery
                            .Where(l =>
                                l.DateTime <= toDateTimeAsDateTime &&
                                l.DateTime >= fromDateTimeAsDateTime);
                        // Same formula as in the full-page branch: the net of all lines in the
                        // window minus the net of the paid lines. The lower bound here is still
                        // the last tick of ToDate's day.
                        openingBalance = await window1Query
                            .SumAsync(l => l.Debit) -
                        await window1Query
                            .SumAsync(l => l.Credit) -
                        ((await gapQuerySingle.Where(l => l.IsPaid).SumAsync(l => l.Debit)) -
                         (await gapQuerySingle.Where(l => l.IsPaid).SumAsync(l => l.Credit)));
                    }
                }
            }

            // A same-day period emits an explicit opening row named "رصيد سابق", dated at
            // FromDate. FromDate cannot be null here because hasFilterPeriod requires it.
            if (hasFilterPeriod)
            {
                // The opening row's OpenOrClose depends only on the account's AccountingBalance
                // convention: مدينة for مدين_موجب_دائن_سالب, and دائنة for any other value.
                OpenOrClose oppB =
                    filter.AccountingBalance ==
                    AccountingBalance.مدين_موجب_دائن_سالب
                        ? OpenOrClose.مدينة
                        : OpenOrClose.دائنة;

                // A positive opening goes to Open, and a negative one goes to Close as its
                // absolute value: -40 gives Open 0 and Close 40, while 25 gives Open 25 and Close
                // 0.
                lines.Add(new AccountStatementDto
                {
                    Name = "رصيد سابق",
                    Date = filter.FromDate!.Value,
                    Open = openingBalance >= 0 ? openingBalance : 0,
                    Close = openingBalance < 0
                    ? Math.Abs(openingBalance) : 0,
                    OpenOrClose = oppB,
                    Side = null,
                });
                // Zeroed once the row is emitted, so the same amount is not added again to the
                // RemainingBalance of the grouped rows.
                openingBalance = 0;
            }

            // ══════════════════════════════════════════════════════════════
            // ② GroupBy
            // ══════════════════════════════════════════════════════════════
            var query = ApplyCommonFilters(
                _context.JournalEntryLine, filter);
            // The page query uses the same filters, order and page as the opening probes above, so
            // its rows are the ones those probes measured around.
            query = ApplySorting(query, filter);
            query = ApplyPagination(query, filter);

            // Materializes the page, so the grouping below runs in memory.
            var jelines = await query.ToListAsync();

            // lines holds a row only when hasFilterPeriod added one, and that also makes
            // showDetails false, so this test amounts to an empty page in a same-day period.
            if (!showDetails && jelines.Count == 0 && lines.Count > 0)
            {
                // Same AccountingBalance rule as for the first opening row.
                OpenOrClose oppB =
                    filter.AccountingBalance ==
                    AccountingBalance.مدين_موجب_دائن_سالب ? OpenOrClose.مدينة : OpenOrClose.دائنة;
                // openingBalance was set to 0 after the first opening row, so this second "رصيد
                // سابق" row carries Open 0 and Close 0.
                lines.Add(new AccountStatementDto
                {
                    Name = "رصيد سابق",
                    Date = filter.FromDate!.Value,
                    Open = openingBalance >= 0 ? openingBalance : 0,
                    Close = openingBalance < 0 ? Math.Abs(openingBalance) : 0,
                    OpenOrClose = oppB,
                    Side = null,
                });
                // Notes of the rows collected so far; page lines whose Note matches one of them
                // are skipped below.
                var lis = lines.Select(l => l.Notes).ToList();
                // isSide is true unless every page line shares one invoice header, taking
                // InvoiceHeaderID and falling back to OppositeInvoiceHeaderID. With jelines empty
                // on this path the distinct count is 0, so isSide is true.
                bool isSide = jelines.Select(l => l.InvoiceHeaderID ?? l.OppositeInvoiceHeaderID).Distinct().Count() != 1;
                // Each remaining line would become a row with its own Debit, Credit, Note and
                // DateTime; jelines is empty on this path, so the loop adds no rows.
                foreach (var j in jelines.Where(l => !lis.Contains(l.Note)).Select(t=>new AccountStatementDto {Open=t.Debit,Close=t.Credit,
                    OpenOrClose = filter.AccountingBalance ==
                    AccountingBalance.مدين_موجب_دائن_سالب ? OpenOrClose.مدينة : OpenOrClose.دائنة,
                    Side = isSide?t.Side:null,
                    Name = t.Note,
                    Date=t.DateTime
                }))
                    lines.Add(j);
                // The result on this path is the opening rows alone, without grouping.
                return lines;
            }
            // One row per journal entry, summing that entry's debits and credits on this page,
            // with Name holding the JournalEntryID as text. This is a deferred in-memory sequence,
            // evaluated again each time it is enumerated, including once per row inside the
            // RemainingBalance sum below.
            var openBalanceGrouped = jelines.GroupBy(g => g.JournalEntryID)
                .Select(g => new AccountStatementDto
                {
                    Name = g.Key.ToString(),
                    Open = g.Sum(l => l.Debit),
                    Close = g.Sum(l => l.Credit),
                    OpenOrClose = (filter.AccountingBalance ==
                                  AccountingBalance.مدين_موجب_دائن_سالب
                                      && g.Sum(l => l.Debit) >= g.Sum(l => l.Credit))
                                  || (filter.AccountingBalance !=
                                      AccountingBalance.مدين_موجب_دائن_سالب
                                      && g.Sum(l => l.Debit) < g.Sum(l => l.Credit))
                                      ? OpenOrClose.مدينة : OpenOrClose.دائنة,
                    Side = null
                }
                );

            // RemainingBalance is the same on every row: the opening balance plus the net of the
            // whole page. For example, with no opening, entries (100, 0) and (0, 30) give 70 on
            // both rows.
            var groupedResult = openBalanceGrouped.Select(kv =>
            {
                // Detail lines are left null on every row.
                List<AccountStatementDetailLineDto>? detailLines =null;

                // The grouped rows set only Name, Open, Close, OpenOrClose and Side, so IsPaid,
                // Date and Notes copied below keep their default values. OpenOrClose is worked out
                // again with a strict comparison: equal debit and credit give دائنة under
                // مدين_موجب_دائن_سالب and مدينة under the other convention. DebitCredit is signed,
                // so a debit of 100 and a credit of 30 give 70.
                return new AccountStatementDto
                {
                    Name = kv.Name,
                    Debit = kv.Open,
                    Credit = kv.Close,
                    AccountingBalance = filter.AccountingBalance,
                    RemainingBalance = openingBalance + openBalanceGrouped.Sum(g => g.Open - g.Close),
                    IsPaid = kv.IsPaid,
                    Date = kv.Date,
                    OpenOrClose = filter.AccountingBalance == AccountingBalance.مدين_موجب_دائن_سالب ? (kv.Open > kv.Close ? OpenOrClose.مدينة : OpenOrClose.دائنة) : (kv.Open > kv.Close ? OpenOrClose.دائنة : OpenOrClose.مدينة),
                    DebitCredit = kv.Open - kv.Close,
                    Notes = kv.Notes,
                    DetailLines = detailLines,
                };
            }).ToList();
            return groupedResult;
        }

        /// <summary>
        /// Base filter for the statement: one account and active lines only, plus a one-sided date
        /// bound when only one end of the range is given. Ranges with both ends, periods, currency
        /// and opposite accounts are handled in ApplyPeriodsAndOppositeAccounts.
        /// </summary>
        private IQueryable<JournalEntryLine> ApplyCommonFilters(
         IQueryable<JournalEntryLine> query,
         AccountStatementFilterDto filter)
        {
            // IsDeActive false keeps deactivated lines out of every total built on this query.
            query = query.Where(l => l.AccountId == filter.AccountId&&l.IsDeActive==false);

            // ToDate only, with the current day excluded: the bound is ToDate.Date, midnight at
            // the start of that day, so a line at 10:00 on ToDate is dropped and one at exactly
            // 00:00 is kept.
            if (filter.ToDate.HasValue && !filter.IncludeCurrentDayInComputation
            && filter.ToDate != null && filter.FromDate == null)
                query = query.Where(l => l.DateTime <= filter.ToDate!.Value.Date);

            // FromDate only, with the current day included: lines from midnight of FromDate onward
            // are kept, so a line at 07:00 on FromDate passes.
            if (filter.FromDate.HasValue && filter.IncludeCurrentDayInComputation
                && filter.FromDate != null && filter.ToDate == null)
                query = query.Where(l => l.DateTime >= filter.FromDate!.Value.Date);

            // The statement filter is passed here as AenumBasedReportFilterDto, so the same range,
            // currency and opposite-account rules apply to it.
            return ApplyPeriodsAndOppositeAccounts(query, filter);
        }

        // ══════════════════════════════════════════════════════════════════════════
        // ميزان المراجعة
        // ══════════════════════════════════════════════════

        public async Task<IEnumerable<TrialBalanceDto>> GetTrialBalanceAsync(TrialBalanceFilterDto filter)
        {
            // Kept as an int for the in-memory filter that runs after the query; the query itself
            // does not read it.
            int? finalAccountType = filter.FinalAccountTypeFilter != null
                ? (int?)filter.FinalAccountTypeFilter
                : null;
            // Without ToDate the period ends today, and without FromDate it starts today, both at
            // midnight. The query below captures to and from in its join predicates and row
            // filters.
            DateTime to = filter.ToDate == null ? DateTime.Now.Date : (DateTime)filter.ToDate;
            DateTime from = filter.FromDate == null ? DateTime.Now.Date : (DateTime)filter.FromDate;
            // Null means no currency filter in the in-memory step.
            var currencyId = filter.CurrencyID == (Guid?)null ? (Guid?)null : filter.CurrencyID;

            // Each final account type is left-joined to its accounts. Each account is then
            // left-joined to its opening lines, dated before the day of from, and to its period
            // lines, both matched on account id and currency. Period lines run up to to when
            // ToDate is set, or from from onward when it is not; in that second case they are
            // narrowed to strictly after from and before the day after to. Rows are grouped per
            // account into a TrialBalanceDto, and CurrencyName is looked up from BasicLK.
            var rows = await _context.LK_FinalAccountType
                .GroupJoin(
                    _context.GenAccount,
                    fat => (int)fat.ID,
                    acc => (int?)acc.FinalAccountType,
                    (fat, accs) => new
                    {
                        ID = accs.Select(v => v.ID).FirstOrDefault(),
                        ParentId = accs.Select(v => v.ParentId).FirstOrDefault(),
                        CurrencyID = accs.Select(v => v.CurrencyID).FirstOrDefault(),
                        IsSub = !accs.Any(),
                        Name = accs.Any()? accs.Select(v => v.Name).FirstOrDefault():fat.AccName1,
                        Parent = accs.Select(a => a.Parent).FirstOrDefault(),
                        AccountNo = accs.Select(v => v.AccountNo).FirstOrDefault(),
                        accs,
                        FinalAccountTypeID = fat.ID,
                    }
                )
                .SelectMany(
                    y => y.accs.DefaultIfEmpty(),
                    (x, subAcc) => new { x, subAcc }
                )
                .GroupJoin(
            _context.JournalEntryLine.Where(l => l.DateTime.Date < from.Date),
             x => new { ID = x.subAcc != null ? x.subAcc.ID : x.x.ID,CurrencyID= x.x.CurrencyID },
            l => new { ID = l.AccountId ,CurrencyID=l.CurrencyId },
            (o, j) => new { o.x, o.subAcc, j }
        )
        .SelectMany(
            x => x.j.DefaultIfEmpty(),
            (x, j) => new
            {
                Entry = j,
                Account = x.subAcc != null ? x.subAcc : x.x.accs.FirstOrDefault(),
                x.x.IsSub,
                x.x.Name,
                x.x.ParentId,
                x.x.AccountNo,
                x.x.CurrencyID,
                x.x.Parent,
                x.x.FinalAccountTypeID,
                x.x.ID
            }
        )
        .GroupJoin(
            _context.JournalEntryLine.Where(l =>
                filter.ToDate != null
                    ? l.DateTime <= to
                    : l.DateTime >= from),
          x => new { ID = x.Account!.ID, CurrencyID = x.CurrencyID },
            l => new { ID = l.AccountId, CurrencyID = l.CurrencyId },
            (o, j) => new { o.Entry, o.Account, j }
        )
        .SelectMany(
            x => x.j.DefaultIfEmpty(),
            (x, j) => new
            {
                x.Account,
                x.Account.Name,
                x.Account.IsSub,
                x.Account.ParentId,
                x.Account.AccountNo,
                x.Account.CurrencyID,
                x.Account.Parent,
                x.Account.FinalAccountTypeID,
                x.Account.ID,
                Entry = x.Entry,
                Transactions = filter.ToDate != null
                    ? x.j
                    : x.j.Where(l => l.DateTime > from && l.DateTime < to.AddDays(1))
            }
        )
        .GroupBy(g => new
        {
            Account = g.Account,
            g.IsSub,
            g.Name,
            g.ParentId,
            g.AccountNo,
            g.CurrencyID,
            g.Parent,
            g.FinalAccountTypeID,

            g.ID
        })
        .Select(grp => new TrialBalanceDto
        {
            SortDirection=filter.SortDirection,
            SortField=filter.SortField,
            ID = grp.Key.ID,
            Name = grp.Key.Name,
            IsSub = grp.Key.IsSub,

            ParentId = grp.Key.ParentId,
            CurrencyID = grp.Key.CurrencyID,
            AccountNo = grp.Key.AccountNo,
            Parent = grp.Key.Parent,
            FinalAccountTypeID = grp.Key.FinalAccountTypeID,
            FinalAccountType = (FinalAccountType)grp.Key.Account.LK_FinalAccountType.AccountType,
            FinalAccountTypeName = grp.Key.Account.LK_FinalAccountType.AccName1,
            CurrencyName = _context.BasicLK.Where(b=>b.ID==grp.Key.CurrencyID).Select(v=>v.Name1).FirstOrDefault(),
            OpeningDebit = grp.Sum(g => g.Entry!.Debit),
            OpeningCredit = grp.Sum(g => g.Entry!.Credit),
            TransactionDebit = grp.Sum(g => g.Transactions.Select(l => l.Debit).FirstOrDefault()),
            TransactionCredit = grp.Sum(g => g.Transactions.Select(l => l.Credit).FirstOrDefault()),
            LastTransactionNo = grp.Max(g => g.Transactions.Select(l => l.JournalEntry.AccountingEntryNo).FirstOrDefault()),
            LastTransactionID = grp.Max(g => g.Transactions.Select(l => l.JournalEntry.ID).FirstOrDefault()),
            OpeningOrder = grp.Key.AccountNo,
            LastTransactionDateTime = grp.Max(g => g.Transactions.OrderByDescending(l => l.DateTime).Select(l => l.DateTime).FirstOrDefault()),
        })
        .Where(s =>
            !(
                !s.ParentId.HasValue &&
                filter.WithPrevAccounts == false &&
                filter.WithPeriodes == false &&
                filter.WithoutTransaction == false
            )
        )
        // ── فلاتر نشيطة + ما قبل الفترة ──
        .Where(s =>
            filter.WithPrevAccounts ||
            ((s.OpeningDebit.GetValueOrDefault() + s.OpeningCredit.GetValueOrDefault() != 0) &&
            s.TransactionDebit.GetValueOrDefault() + s.TransactionCredit.GetValueOrDefault() != 0 &&
            s.LastTransactionDateTime <= to)
        )
        // ── فلاتر خاملة ──
        .Where(s =>
            filter.WithoutTransaction ||
            (s.TransactionDebit.GetValueOrDefault() +
             s.TransactionCredit.GetValueOrDefault() +
             s.OpeningDebit.GetValueOrDefault() +
             s.OpeningCredit.GetValueOrDefault() != 0 &&
             s.LastTransactionDateTime <= to)
        )
        // ── فلاتر للفترة ──
        .Where(s =>
            !filter.ToDate.HasValue ||
            !(filter.WithPeriodes == false ||
              (s.OpeningDebit.GetValueOrDefault() + s.OpeningCredit.GetValueOrDefault() == 0 &&
               s.TransactionDebit.GetValueOrDefault() + s.TransactionCredit.GetValueOrDefault() == 0) ||
              s.LastTransactionDateTime < filter.FromDate) ||
            !filter.WithoutTransaction)
                .ToListAsync();

            // ══════════════════════════════════════════════
            // فلاتر (في الذاكرة):
            // ══════════════════════════════════════════════
            if (finalAccountType.HasValue)
                rows = rows.Where(r => (int)r.FinalAccountType == finalAccountType.Value).ToList();
            // Before these in-memory filters, the query applied four row filters. Top-level rows
            // are dropped when WithPrevAccounts, WithPeriodes and WithoutTransaction are all
            // false. Without WithPrevAccounts, a row needs nonzero opening amounts, nonzero period
            // amounts and a last transaction no later than to. Without WithoutTransaction, it
            // needs some nonzero amount and the same date rule. With ToDate set and
            // WithoutTransaction true, it needs WithPeriodes, some activity and a last transaction
            // not before FromDate.
            if (currencyId.HasValue)
                rows = rows.Where(r => r.CurrencyID == currencyId.Value).ToList();

            // الفرز في C# (IEnumerable<TrialBalanceDto>)
            IEnumerable<TrialBalanceDto> sorted = rows
                .OrderBy(v => v.Parent == null ? v.AccountNo : v.Parent.AccountNo);

            // Period view without previous accounts: the sorted rows are reduced to those whose
            // parent is not itself in the result, and may be pruned further by the children found
            // in GenAccount.
            if (!filter.WithPrevAccounts && filter.WithPeriodes) // WithPeriodes
            {
                // ToDictionary throws ArgumentException if two rows share an ID; the dictionary is
                // used only for parent lookups.
                var allDtos = sorted.ToDictionary(d => d.ID);
                // A row stays when it has no parent or when its parent is absent from the result,
                // so with parent 1 and child 2 both present, only 1 remains.
                var rowList = sorted.Where(d =>
                    !d.ParentId.HasValue ||
                    !allDtos.ContainsKey(d.ParentId.Value)
                ).ToList();

                IEnumerable<TrialBalanceDto> filtered;

                // With WithoutTransaction, the parent-reduced rows are returned as they are.
                if (filter.WithoutTransaction)
                {
                    filtered = rowList;
                }
                else
                {
                    // Ids of the rows whose IsSub is false; only these are checked for children in
                    // GenAccount.
                    var itemIds = rowList
                        .Where(i => !i.IsSub)
                        .Select(i => i.ID)
                        .ToList();

                    // .Contains query مدعوم صراحةً في EF Core
                    var holdersFromDb = _context.GenAccount
                        .Where(a => a.ParentId != null && itemIds.Contains((Guid)a.ParentId))
                        .Select(a => a.ParentId!.Value)
                        .Distinct()
                        .ToList();

                    // Ids of those rows that are parents of at least one account in GenAccount;
                    // the query above runs synchronously through ToList.
                    var itemSet = holdersFromDb.ToHashSet();

                    // Drops rows whose parent id is in that set; rows without a parent always
                    // stay.
                    filtered = rowList.Where(i =>
                     !i.ParentId.HasValue ||
                     !itemSet.Contains(i.ParentId.Value)
                    ).ToList();
                }

                return filtered;
            }

            // The rows come back in the order set above: children by their parent's AccountNo and
            // other rows by their own, with the stable OrderBy keeping query order among equal
            // keys.
            return sorted;
        }

        // ══════════════════════════════════════════════════════════════════════════
        // قائمة التدفقات النقدية
        // ══════════════════════════════════════════════
        public async Task<CashFlowStatementResult> GetCashFlowStatementAsync(CashFlowStatementFilterDto filter)
        {
            // Cash-flow source accounts: any account tagged with one of the three activity
            // categories, plus every account whose IsTree is false.
            var cashAccounts = await _context.GenAccount
                .Where(a => (a.CashFlowCategory == CashFlowCategory.نشاط_تشغيل
                         || a.CashFlowCategory == CashFlowCategory.نشاط_استثمار
                         || a.CashFlowCategory == CashFlowCategory.نشاط_تمويل)
                         || !a.IsTree)
                .Select(a => a.ID)
                .ToListAsync();

            // Lines dated within FromDate..ToDate, both ends included, on those accounts and with
            // an opposite account, excluding entries whose header ScreenType is listed in
            // ExcludeScreenTypes. The includes load the entry header, the account and the opposite
            // account for the in-memory grouping below.
            var lines = await _context.JournalEntryLine
                .Include(l => l.JournalEntry)
                .ThenInclude(je => je.EntryHeader)
                .Include(l => l.Account)
                .Include(l => l.OppositeAccount)
                .Where(l => l.DateTime >= filter.FromDate && l.DateTime <= filter.ToDate
                            && cashAccounts.Contains(l.AccountId)
                            && l.OppositeAccount != null
                            && !filter.ExcludeScreenTypes.Contains((int)l.JournalEntry.EntryHeader.ScreenType))
                .ToListAsync();

            // Lines are grouped by the opposite account and its category. Only lines whose own
            // account has IsTree false add amounts; the others still create a group, but with 0
            // debit and 0 credit.
            var grouped = lines
                .Where(l => l.OppositeAccount.CashFlowCategory != null)
                .GroupBy(l => new
                {
                    l.OppositeAccount.CashFlowCategory,
                    AccountId = l.OppositeAccount.ID,
                    AccountName = l.OppositeAccount.Name
                })
                .Select(g => new
                {
                    Category = g.Key.CashFlowCategory!.Value,
                    g.Key.AccountId,
                    g.Key.AccountName,
                    Debit = g.Where(l => !l.Account.IsTree).Sum(l => l.Debit),
                    Credit = g.Where(l => !l.Account.IsTree).Sum(l => l.Credit)
                })
                .ToList();

            // Operating lines, one per opposite account and sorted by name. NetCash keeps its
            // sign: debit 500 and credit 200 give 300 with IsDebit true, debit 0 and credit 50
            // give -50 with IsDebit false, and a net of 0 counts as debit.
            var operating = grouped.Where(g => g.Category == CashFlowCategory.نشاط_تشغيل).Select(g => new CashFlowLineDto
            {
                Name = g.AccountName, NetCash = g.Debit - g.Credit,
                IsDebit = (g.Debit - g.Credit) >= 0, GroupByAccountID = g.AccountId
            }).OrderBy(l => l.Name).ToList();

            // Investing lines, built the same way.
            var investing = grouped.Where(g => g.Category == CashFlowCategory.نشاط_استثمار).Select(g => new CashFlowLineDto
            {
                Name = g.AccountName, NetCash = g.Debit - g.Credit,
                IsDebit = (g.Debit - g.Credit) >= 0, GroupByAccountID = g.AccountId
            }).OrderBy(l => l.Name).ToList();

            // Financing lines, built the same way; ReferenceType is left null on them.
            var financing = grouped.Where(g => g.Category == CashFlowCategory.نشاط_تمويل).Select(g => new CashFlowLineDto
            {
                Name = g.AccountName, NetCash = g.Debit - g.Credit,
                IsDebit = (g.Debit - g.Credit) >= 0, GroupByAccountID = g.AccountId
            }).OrderBy(l => l.Name).ToList();

            // Section totals add the signed NetCash values, so 300 and -50 give 250.
            decimal totalOp = operating.Sum(l => l.NetCash);
            decimal totalInv = investing.Sum(l => l.NetCash);
            decimal totalFin = financing.Sum(l => l.NetCash);

            // None becomes null, so ProjectFilterType reports no method; any other value passes
            // through and decides whether reference types are looked up.
            var currentAccountCategory = filter.ProjectFilterMethod == ProjectFilterMethod.None
                ? (ProjectFilterMethod?)null : filter.ProjectFilterMethod;

            // All balance types with their reference type, loaded once for the per-group lookup
            // below.
            var lksTypes = await _context.LK_TypeOfBalance.Include(l => l.LK_RefType).ToListAsync();
            // Distinct opposite-account ids taken from the groups; the dictionary below is keyed
            // by them, so each group finds its account there.
            var accountIds = grouped.Select(v => v.AccountId).Distinct();
            var accounts = await _context.GenAccount.Where(a => accountIds.Contains(a.ID)).ToDictionaryAsync(a => a.ID);

            // ScreenType values whose reference types lead to a project-name lookup.
            IEnumerable<int> screensRefTypes = new[]
            {
                (int)ScreenType.FreeBasicVoucherProject,
                (int)ScreenType.DirectPaymentVoucher,
                (int)ScreenType.DirectReceiptVoucher,
                (int)ScreenType.BasicVoucherProject
            };

            // hierarchy holds every category in one list, with reference type and project data; it
            // is returned only when ReportByCategory is set.
            List<CashFlowLineDto> hierarchy = new();
            foreach (var g in grouped)
            {
                var account = accounts[g.AccountId];
                // A reference type is found only when the method is TypeOfBalance and the account
                // has a TypeOfBalanceID; First throws if that id is missing from LK_TypeOfBalance.
                // Otherwise refType stays null and no project lookup happens.
                var refType = currentAccountCategory == ProjectFilterMethod.TypeOfBalance
                    ? account.TypeOfBalanceID == null ? (int?)null :
                      (int)lksTypes.First(l => l.ID == account.TypeOfBalanceID).LK_RefType.Value
                    : (int?)null;
                // A null IsRedirected counts as false.
                bool isRedirect = account.IsRedirected == true;
                // ProjectName runs one query per line for the first project whose
                // VoucherForTypeOfBalanceID equals the filter method, and only when refType is one
                // of screensRefTypes.
                hierarchy.Add(new CashFlowLineDto
                {
                    Name = g.AccountName, NetCash = g.Debit - g.Credit,
                    IsDebit = (g.Debit - g.Credit) >= 0,
                    Category = g.Category,
                    AccountID = g.AccountId,
                    ReferenceType = refType,
                    ProjectName = refType == null ? null
                        : currentAccountCategory == ProjectFilterMethod.TypeOfBalance
                        && screensRefTypes.Contains((int)refType)
                        ? _context.SP_Project.Where(p => p.VoucherForTypeOfBalanceID == currentAccountCategory)
                            .Select(p => p.Name1).FirstOrDefault() : null,
                    IsRedirectedProject = isRedirect
                });
            }

            // By-category report: financing rows without a reference type are folded into the
            // financing section with their signs changed. Otherwise the whole hierarchy is
            // returned in the financing slot.
            if (filter.ReportByCategory)
            {
                // Financing rows from hierarchy with no reference type. When the filter method is
                // not TypeOfBalance, refType is null on every row, so every financing row
                // qualifies.
                var reExample = hierarchy.Where(l =>
                    (l.Category == CashFlowCategory.نشاط_تمويل && l.ReferenceType == null)).ToList();
                if (reExample.Any())
                {
                    // Amount keeps NetCash for credit-net rows and negates it for debit-net rows:
                    // NetCash -50 with IsDebit false gives -50, and NetCash 300 gives -300. This
                    // projection is deferred and is evaluated again on each use below.
                    var group1 = reExample.Select(y => new
                    {
                        Amount = (y.IsDebit == false ? y.NetCash : -y.NetCash), y.Name, y.Category,
                        RefType = (int?)null, ProjectName = (string?)null
                    });
                    // The financing lines built above have no ReferenceType and share the
                    // financing category, so when group1 has any row, every one of them is
                    // removed.
                    financing.RemoveAll(l => group1.Any(v => v.Category == l.Category && l.ReferenceType == null));
                    // The replacements take the absolute Amount, and IsDebit is true only when
                    // Amount is 0. Continuing the example, -50 becomes NetCash 50 and -300 becomes
                    // NetCash 300, both with IsDebit false.
                    var data = financing.Concat(group1.Select(y =>
                        new CashFlowLineDto
                        {
                            Name = y.Name, NetCash =( y.Amount >= 0 ? y.Amount : -y.Amount),
                            IsDebit = y.Amount >= 0, Category = y.Category,
                            ReferenceType =y.RefType,
                            ProjectName = y.ProjectName
                        })).OrderBy(l => l.Category).ToList();
                    // The financing total becomes the absolute value of the signed sum: rows of 50
                    // and 300, both credit, give |-350| = 350, and the grand total below uses this
                    // figure.
                    totalFin = Math.Abs(data.Sum(v => v.IsDebit == true ? v.NetCash : -v.NetCash));
                    return new CashFlowStatementResult(
                        operating, investing, data, totalOp, totalInv, totalFin,
                        totalOp + totalInv + totalFin)
                    { ProjectFilterType = currentAccountCategory };
                }
                else
                {
                    // With no financing rows lacking a reference type, the full hierarchy of all
                    // three categories, ordered by category, goes into the financing slot, while
                    // the totals stay the per-section sums.
                    var data = hierarchy.OrderBy(l => l.Category).ToList();
                    return new CashFlowStatementResult(
                        operating, investing, data, totalOp, totalInv, totalFin,
                        totalOp + totalInv + totalFin)
                    { ProjectFilterType = currentAccountCategory };
                }
            }
            // Default report: the three sections with their separate totals and the sum of those
            // totals.
            return new CashFlowStatementResult(
                operating, investing, financing, totalOp, totalInv, totalFin,
                totalOp + totalInv + totalFin)
            { ProjectFilterType = currentAccountCategory };
        }

        /// <summary>
        /// Net balance over the given query: total debit minus total credit, taken in two database
        /// round trips.
        /// </summary>
        private async Task<decimal> ComputeClosingBalanceAsync(
            IQueryable<JournalEntryLine> query,
            AccountStatementFilterDto filter)
        {
            decimal totalDebit = await query.SumAsync(l => l.Debit);
            decimal totalCredit = await query.SumAsync(l => l.Credit);

            return totalDebit - totalCredit;
        }

        /// <summary>
        /// Opening balance up to openingEndDate for the statement. With TypeOfBalanceId, CloseByNum
        /// or a driven-invoice filter set, it is the net of the lines between the oldest and newest
        /// matching charge.
        /// </summary>
        private async Task<decimal> ComputeOpeningBalanceAsync(
                IQueryable<JournalEntryLine> query,
                AccountStatementFilterDto filter,
                DateTime openingEndDate)
        {
            // ── Early return: no filters that restrict scope besides account + period ──
            // When all filters except DateTime/AccountId/ToDate are empty,
            // the opening balance is simply the sum of all debits minus all credits
            // before the page start — regardless of charge type or invoice type.
            if (filter.TypeOfBalanceId == null
                && filter.CloseByNum == null
                && filter.DrivenInvoiceHeaderType == null
                && filter.DrivenInvoiceHeaderId == null)
            {
                // Strictly before the cutoff: with a cutoff of 10:15:31, a line at 10:15:30 is
                // counted and one at 10:15:31 is not. A debit of 100 and a credit of 40 before it
                // give 60.
                return await query
                    .Where(l => l.DateTime < openingEndDate)
                    .SumAsync(l => l.Debit) -
                       await query
                    .Where(l => l.DateTime < openingEndDate)
                    .SumAsync(l => l.Credit);
            }

            // ── Forward path: charge-paid pairs ──────────────────────────

            // Charge lines inside the opening window (closed at openingEndDate)
            var charges = await query
                .Where(l =>
                    l.AccountId == filter.AccountId
                    && l.TypeOfBalanceID == filter.TypeOfBalanceId
                    && l.Debit > 0
                    && l.DateTime <= openingEndDate
                    && (filter.CloseByNum == null
                        ? l.CloseByNum == null || l.CloseByNum == ""
                        : l.CloseByNum == filter.CloseByNum))
                .OrderByDescending(l => l.DateTime)
                .Select(l => new { l.ID })
                .ToListAsync();

            // No matching charge at or before the cutoff gives an opening of 0, whatever other
            // lines exist.
            if (charges.Count == 0)
                return 0;

            // The charge ids go into a Contains query to get the oldest and newest charge times.
            // MinAsync and MaxAsync throw on an empty sequence, and the id list is not empty here.
            var oldestChargeDate = await _context.JournalEntryLine
                .Where(l => charges.Select(c => c.ID).Contains(l.ID))
                .Select(l => l.DateTime)
                .MinAsync();

            var newestChargeDate = await _context.JournalEntryLine
                .Where(l => charges.Select(c => c.ID).Contains(l.ID))
                .Select(l => l.DateTime)
                .MaxAsync();

            // All lines between the oldest charge and the newest charge
            var inWindow = query
                .Where(l =>
                    l.DateTime >= oldestChargeDate
                    && l.DateTime <= newestChargeDate
                    && (filter.DrivenInvoiceHeaderType == null
                        || filter.DrivenInvoiceHeaderId == null)
                    || l.DateTime >= oldestChargeDate
                    && l.DateTime <= newestChargeDate
                    && l.DrivenInvoiceHeaderID == filter.DrivenInvoiceHeaderId
                    && l.DrivenInvoiceHeaderType == filter.DrivenInvoiceHeaderType)
                .Where(l => filter.CloseByNum == null
                    ? l.CloseByNum == null || l.CloseByNum == ""
                    : l.CloseByNum == filter.CloseByNum)
                .AsNoTracking();

            // The window includes both charge times and ends at the newest charge, not at
            // openingEndDate. Since && binds before ||, a line counts when it is in the window and
            // either driven filter is null, or when it is in the window and matches both
            // DrivenInvoiceHeaderID and DrivenInvoiceHeaderType. The CloseByNum rule then applies
            // to every line.
            decimal totalDebit = await inWindow.SumAsync(l => l.Debit);
            decimal totalCredit = await inWindow.SumAsync(l => l.Credit);

            // Opening = totalDebit - totalCredit
            //   (all charges in window + any paid adjustments between them)
            return totalDebit - totalCredit;
        }

        /// <summary>
        /// Shared range, currency and opposite-account filters. At most one date rule applies,
        /// checked in order: the pagination-params range, then the financial period, then an
        /// explicit FromDate..ToDate range.
        /// </summary>
        private IQueryable<JournalEntryLine> ApplyPeriodsAndOppositeAccounts(
            IQueryable<JournalEntryLine> query,
            AenumBasedReportFilterDto filter)
        {
            // CurrencyID
            if (filter.CurrencyID != null)
                query = query.Where(l => l.CurrencyId == filter.CurrencyID);

            // Lifted comparisons with null are false. This branch therefore needs PaginationParams
            // with PageIndex of 0 or more, both OpeningByNum and ClosingByNum, and both FromDate
            // and ToDate, with ClosingByNum's date not before ToDate and OpeningByNum's date not
            // after FromDate.
            if ((filter.FromDate.HasValue||filter.ToDate.HasValue)
                &&filter.PaginationParams?.PageIndex!>=0&&
                filter.PaginationParams.ClosingByNum?.Date>=filter.ToDate &&
                filter.PaginationParams.OpeningByNum?.Date<=filter.FromDate)
            {
                var openingByNum = filter.PaginationParams.OpeningByNum!.Value.Date;
                var closingByNum = filter.PaginationParams.ClosingByNum!.Value.Date;

                         // Both bounds are midnight values, so a line at 15:00 on ClosingByNum's
                         // day falls outside the range.
                         query = query.Where(l => l.DateTime >= openingByNum && l.DateTime <= closingByNum);

            }
            else if (filter.Period.HasValue)
                query = query.Where(l => l.FinancialPeriod == filter.Period);
            else if (filter.FromDate >= DateTime.Now && filter.ToDate >= DateTime.Now)
                query = query.Where(l => l.DateTime >= filter.FromDate && l.DateTime <= filter.ToDate);

            // The explicit range rule above applies only when both dates are at or after
            // DateTime.Now. The opposite-account filter keeps lines whose opposite account's
            // parent is the given standard account.
            if (filter.OppositeStandardAccountId != null)
                query = query.Where(l => l.OppositeAccount.ParentId == filter.OppositeStandardAccountId);

            return query;
        }

        /// <summary>
        /// Cuts one page from an already ordered query; every call in the statement code runs
        /// ApplySorting first, so Skip and Take fall on a stable order.
        /// </summary>
        private IQueryable<JournalEntryLine> ApplyPagination(
            IQueryable<JournalEntryLine> query,
            AenumBasedReportFilterDto filter)
        {
            // A null or zero PageSize, or a null Page, returns the query unpaged.
            if (filter.PageSize != null && filter.PageSize != 0 && filter.Page != null)
            {
                // Page 3 with PageSize 20 skips 40 rows and takes 20. Page and PageSize are read
                // when this method runs, so later changes to the filter do not alter the returned
                // query.
                query = query.Skip(((int)filter.Page - 1) * (int)filter.PageSize)
                        .Take((int)filter.PageSize);
            }
            return query;
        }

        /// <summary>
        /// Amount bounds on projected statement rows must hold for both Debit and Credit, so
        /// FromAmount 10 drops a row with Debit 50 and Credit 0.
        /// </summary>
        private IQueryable<AccountStatementDto> ApplyReportFilters(
            IQueryable<AccountStatementDto> query,
            AccountStatementFilterDto filter)
        {
            if (filter.FromAmount != null)
                query = query.Where(a => a.Debit >= filter.FromAmount && a.Credit >= filter.FromAmount);

            if (filter.ToAmount != null)
                query = query.Where(a => a.Debit <= filter.ToAmount && a.Credit <= filter.ToAmount);

            // SortByDateAsc sets the date direction, and Name ascending breaks ties in both
            // directions.
            if (filter.SortByDateAsc)
                query = query.OrderBy(a => a.Date).ThenBy(a => a.Name);
            else
                query = query.OrderByDescending(a => a.Date).ThenBy(a => a.Name);

            return query;
        }

        // ══════════════════════════════════════════════════════════════════════════
        // بيان حساب — pagination & sorting
        // ══════════════════════════════════════════════════════════════════════════

        private IQueryable<JournalEntryLine> ApplySorting(
            IQueryable<JournalEntryLine> query,
            AccountStatementFilterDto filter)
        {
            // Each key sorts by its main field, then DebitCredit, then ID as
            // tie-breaking criteria, so pagination is always deterministic.
            if (filter.OrderByAsc || !filter.OrderByDesc)
            {
                // Ascending unless OrderByAsc is false and OrderByDesc is true. Note sorts by
                // Version, and any SortBy value not listed falls back to the date order.
                return filter.SortBy switch
                {
                    SortedFieldType.Date => query
                        .OrderBy(l => l.DateTime)
                        .ThenBy(l => l.Debit - l.Credit)
                        .ThenBy(l => l.ID),

                    SortedFieldType.Value => query
                        .OrderBy(l => l.Debit + l.Credit)
                        .ThenBy(l => l.Debit - l.Credit)
                        .ThenBy(l => l.ID),

                    SortedFieldType.Note => query
                        .OrderBy(l => l.Version)
                        .ThenBy(l => l.Debit - l.Credit)
                        .ThenBy(l => l.ID),
                    SortedFieldType.Account => query
                        .OrderBy(l => l.AccountId)
                        .ThenBy(l => l.Debit - l.Credit)
                        .ThenBy(l => l.ID),
                    _ => query
                        .OrderBy(l => l.DateTime)
                        .ThenBy(l => l.Debit - l.Credit)
                        .ThenBy(l => l.ID),
                };
            }
            else
            {
                // Descending versions of the orders above; in the Account case the final ID
                // tie-break is ascending.
                return filter.SortBy switch
                {
                    SortedFieldType.Date => query
                        .OrderByDescending(l => l.DateTime)
                        .ThenByDescending(l => l.Debit - l.Credit)
                        .ThenByDescending(l => l.ID),

                    SortedFieldType.Value => query
                        .OrderByDescending(l => l.Debit + l.Credit)
                        .ThenByDescending(l => l.Debit - l.Credit)
                        .ThenByDescending(l => l.ID),

                    SortedFieldType.Note => query
                        .OrderByDescending(l => l.Version)
                        .ThenByDescending(l => l.Debit - l.Credit)
                        .ThenByDescending(l => l.ID),
                    SortedFieldType.Account => query
                        .OrderByDescending(l => l.AccountId)
                        .ThenByDescending(l => l.Debit - l.Credit)
                        .ThenBy(l => l.ID),
                    _ => query
                        .OrderByDescending(l => l.DateTime)
                        .ThenByDescending(l => l.Debit - l.Credit)
                        .ThenByDescending(l => l.ID),
                };
            }
        }

        // ══════════════════════════════════════════════════════════════════════════
        // fetch & cache invoice lines by header
        // ══════════════════════════════════════════════════════════════════════════
        private async Task<Dictionary<Guid, List<AccountStatementDetailLineDto>>>
            GetInvoiceLinesCacheAsync(
                Dictionary<ScreenType, List<Guid>> invoiceGroups)
        {
            // Each header id maps to one list, and a later block replaces an earlier list for the
            // same id. Transfer notes fall in both the input and output sets, so the output lines
            // win. SPEntryNoteThatHasNoPrice headers are finally filled from EntryNoteLines, and
            // exit notes from ExitNoteLines. A Sales entry may be a spinning or a spare-part sale,
            // so its header is looked up in both output and spare-part sales lines.
            var invoiceLinesCache = new Dictionary<Guid, List<AccountStatementDetailLineDto>>();

            // Collect all unique header ids per type to minimize DB round-trips
            var spInputTypes = new[]
            {
            ScreenType.SPEntryNoteThatHasPrice,
            ScreenType.SPEntryNoteThatHasNoPrice,
            ScreenType.SPTransferNoteThatHasPrice,
            ScreenType.SPTransferNoteThatHasNoPrice,
            ScreenType.SPConfigurationsNote
        };
            // Distinct header ids of the input-note types; an empty list skips the query.
            var spInputIds = invoiceGroups
                .Where(kv => spInputTypes.Contains(kv.Key))
                .SelectMany(kv => kv.Value)
                .Distinct().ToList();

            if (spInputIds.Count > 0)
            {
                // Input lines of those headers, with item and unit loaded and read without
                // tracking; the casts give access to HeaderID, Item and the line fields used
                // below.
                var queryIn = await _context.MainInvoiceLine_InPut
                    .Where(l => spInputIds.Contains(((DomainServices.Entities.SpinningEntities.MainInvoiceLine)l).HeaderID))
                    .Include(l => ((DomainServices.Entities.SpinningEntities.MainInvoiceLine)l).Item)
                    .ThenInclude(mi => mi!.UnitObject)
                    .AsNoTracking()
                    .ToListAsync();
                // One cache entry per header. Total is PriceAfterDiscount times Quantity, so 12.5
                // and 4 give 50, and a null Note becomes an empty string.
                foreach (var group in queryIn.GroupBy(l => ((DomainServices.Entities.SpinningEntities.MainInvoiceLine)l).HeaderID))
                {
                    invoiceLinesCache[group.Key] =
                        group.Select(l => new AccountStatementDetailLineDto
                        {
                            ItemName = ((MainInvoiceLine_InPut)l).Item!.FullName,
                            Unit = ((MainInvoiceLine_InPut)l).Item!.UnitObject!.Name,
                            Quantity = ((MainInvoiceLine_InPut)l).Quantity,
                            Price = l.PriceAfterDiscount,
                            Total = l.PriceAfterDiscount * ((MainInvoiceLine_InPut)l).Quantity,
                            Notes = ((MainInvoiceLine_InPut)l).Note ?? ""
                        }).ToList();
                }
            }

            var spOutputTypes = new[]
            {
            ScreenType.SPExitNoteThatHasPrice,
            ScreenType.SPExitNoteThatHasNoPrice,
            ScreenType.SPTransferNoteThatHasPrice,
            ScreenType.SPTransferNoteThatHasNoPrice,
            ScreenType.SalesInvoice,
            ScreenType.SalesReturnInvoice
        };
            // The output types include the transfer notes again, so a transfer header read above
            // is looked up a second time here.
            var spOutputIds = invoiceGroups
                .Where(kv => spOutputTypes.Contains(kv.Key))
                .SelectMany(kv => kv.Value)
                .Distinct().ToList();

            if (spOutputIds.Count > 0)
            {
                // Output lines, loaded the same way as the input lines.
                var queryOut = await _context.MainInvoiceLine_OutPut
                    .Where(l => spOutputIds.Contains(((DomainServices.Entities.SpinningEntities.MainInvoiceLine)l).HeaderID))
                    .Include(l => ((DomainServices.Entities.SpinningEntities.MainInvoiceLine)l).Item)
                    .ThenInclude(mi => mi!.UnitObject)
                    .AsNoTracking()
                    .ToListAsync();
                // Assigning by key replaces any list stored for the same header by the input
                // block.
                foreach (var group in queryOut.GroupBy(l => ((DomainServices.Entities.SpinningEntities.MainInvoiceLine)l).HeaderID))
                {
                    invoiceLinesCache[group.Key] =
                        group.Select(l => new AccountStatementDetailLineDto
                        {
                            ItemName = ((MainInvoiceLine_OutPut)l).Item!.FullName,
                            Unit = ((MainInvoiceLine_OutPut)l).Item!.UnitObject!.Name,
                            Quantity = ((MainInvoiceLine_OutPut)l).Quantity,
                            Price = l.PriceAfterDiscount,
                            Total = l.PriceAfterDiscount * ((MainInvoiceLine_OutPut)l).Quantity,
                            Notes = ((MainInvoiceLine_OutPut)l).Note ?? ""
                        }).ToList();
                }
            }

            // ── Spare-part entry notes (SPEntryNoteThatHasNoPrice) ──────────────────
            var spEntryTypes = new[]
            {
            ScreenType.SPEntryNoteThatHasNoPrice
        };
            // Spare-part entry lines are read from their own table and use Count as the quantity.
            var spEntryIds = invoiceGroups
                .Where(kv => spEntryTypes.Contains(kv.Key))
                .SelectMany(kv => kv.Value).Distinct().ToList();

            if (spEntryIds.Count > 0)
            {
                var queryEntry = await _context.EntryNoteLines_InPut
                    .Where(l => spEntryIds.Contains(((DomainServices.Entities.SparePartEntities.EntryNoteLines)l).HeaderID))
                    .Include(l => ((DomainServices.Entities.SparePartEntities.EntryNoteLines)l).SparePart)
                    .ThenInclude(s => s.UnitObject)
                    .AsNoTracking()
                    .ToListAsync();
                // Total is PriceAfterDiscount times Count: 3 units at 20 give 60.
                foreach (var group in queryEntry.GroupBy(l => ((EntryNoteLines)l).HeaderID))
                    invoiceLinesCache[group.Key] =
                        group.Select(l => new AccountStatementDetailLineDto
                        {
                            ItemName = ((EntryNoteLines)l).SparePart.FullName,
                            Unit = ((EntryNoteLines)l).SparePart.UnitObject.Name,
                            Quantity = ((EntryNoteLines)l).Count,
                            Price = l.PriceAfterDiscount,
                            Total = l.PriceAfterDiscount * ((EntryNoteLines)l).Count,
                            Notes = ((EntryNoteLines)l).Notes ?? ""
                        }).ToList();
            }

            // ── Spare-part exit notes (SPExitNoteThatHasPrice | SPExitNoteThatHasNoPrice) ──
            var spExitTypes = new[]
            {
            ScreenType.SPExitNoteThatHasPrice,
            ScreenType.SPExitNoteThatHasNoPrice
        };
            // Exit-note headers were also queried as output types above.
            var spExitIds = invoiceGroups
                .Where(kv => spExitTypes.Contains(kv.Key))
                .SelectMany(kv => kv.Value).Distinct().ToList();

            if (spExitIds.Count > 0)
            {
                var queryExit = await _context.ExitNoteLines_OutPut
                    .Where(l => spExitIds.Contains(((DomainServices.Entities.SparePartEntities.ExitNoteLines)l).HeaderID))
                    .Include(l => ((DomainServices.Entities.SparePartEntities.ExitNoteLines)l).SparePart)
                    .ThenInclude(s => s.UnitObject)
                    .AsNoTracking()
                    .ToListAsync();
                // Unlike the other blocks, Price and Total are read as stored on the exit line
                // rather than computed.
                foreach (var group in queryExit.GroupBy(l => ((ExitNoteLines)l).HeaderID))
                    invoiceLinesCache[group.Key] =
                        group.Select(l => new AccountStatementDetailLineDto
                        {
                            ItemName = ((ExitNoteLines)l).SparePart.FullName,
                            Unit = ((ExitNoteLines)l).SparePart.UnitObject.Name,
                            Quantity = ((ExitNoteLines)l).Count,
                            Price = ((ExitNoteLines)l).Price,
                            Total = ((ExitNoteLines)l).Total,
                            Notes = ((ExitNoteLines)l).Notes ?? ""
                        }).ToList();
            }

            // ── Sales invoices (SPSalesInvoiceNoteThatHasNoPrice | SPSalesInvoiceNoteThatHasPrice) ──
            var spSalesTypes = new[]
            {
            ScreenType.SPSalesInvoiceNoteThatHasNoPrice,
            ScreenType.SPSalesInvoiceNoteThatHasPrice
        };
            // These two sales types are in no earlier set, so their headers are filled only here.
            var spSalesIds = invoiceGroups
                .Where(kv => spSalesTypes.Contains(kv.Key))
                .SelectMany(kv => kv.Value).Distinct().ToList();

            if (spSalesIds.Count > 0)
            {
                var querySales = await _context.SalesInvoiceLine_SpareParts
                    .Where(l => spSalesIds.Contains(((DomainServices.Entities.SparePartEntities.SalesInvoiceLineSparePart)l).HeaderID))
                    .Include(l => ((DomainServices.Entities.SparePartEntities.SalesInvoiceLineSparePart)l).SparePart)
                    .ThenInclude(s => s.UnitObject)
                    .AsNoTracking()
                    .ToListAsync();
                // Quantity is Count, and Total is PriceAfterDiscount times Count, as for entry
                // notes.
                foreach (var group in querySales.GroupBy(l => ((SalesInvoiceLineSparePart)l).HeaderID))
                    invoiceLinesCache[group.Key] =
                        group.Select(l => new AccountStatementDetailLineDto
                        {
                            ItemName = ((SalesInvoiceLineSparePart)l).SparePart.FullName,
                            Unit = ((SalesInvoiceLineSparePart)l).SparePart.UnitObject.Name,
                            Quantity = ((SalesInvoiceLineSparePart)l).Count,
                            Price = l.PriceAfterDiscount,
                            Total = l.PriceAfterDiscount * ((SalesInvoiceLineSparePart)l).Count,
                            Notes = ((SalesInvoiceLineSparePart)l).Notes ?? ""
                        }).ToList();
            }

            // Headers with no lines in any table get no key, so callers must use TryGetValue or
            // ContainsKey rather than the indexer.
            return invoiceLinesCache;
        }
    }
}
