using DomainServices.Dto.Accounting;

namespace Infrastructure.Implementation.Accounting
{
    /// <summary>
    /// Helpers of the hierarchy trial balance (FinalAccountingReportRepository.GetTrialBalance).
    /// </summary>
    public static class AppDtoMapping
    {
        /// <summary>
        /// An opening row arrives with its net (debit minus credit) in OpeningDebit; a negative net
        /// becomes an opening credit.
        /// </summary>
        public static TrialBalanceDto OpeningMap(TrialBalanceDto row)
        {
            var net = row.OpeningDebit ?? 0;
            row.OpeningDebit = net > 0 ? net : 0;
            row.OpeningCredit = net < 0 ? -net : 0;
            return row;
        }

        public static IEnumerable<TrialBalanceDto> OrderByAccountNo(this IEnumerable<TrialBalanceDto> rows)
            => rows.OrderBy(r => r.AccountNo);

        /// <summary>
        /// Each row followed by its descendants among the given rows, children ordered by number.
        /// </summary>
        public static IEnumerable<TrialBalanceDto> WithFlatChildren(this IEnumerable<TrialBalanceDto> roots, Dictionary<Guid, TrialBalanceDto> all)
        {
            foreach (var root in roots)
            {
                yield return root;
                var children = all.Values.Where(c => c.ParentId == root.ID).OrderByAccountNo();
                foreach (var child in children.WithFlatChildren(all))
                    yield return child;
            }
        }
    }
}
