/*
 * Reads reconciliations through one shared query that filters by account and sorts by date and
 * then No, both descending. The public methods take the first row, the first row before a date, or
 * all rows.
 */
using DomainServices.Entities.Accounting;
using DomainServices.Interface.Accounting;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.Accounting
{
    /// <summary>
    /// Reconciliations of an account, latest first; null when the account has none.
    /// </summary>
    public class AccountReconciliationRepository : RepositoryBase<AccountReconciliation>, IAccountReconciliationRepository
    {
        public AccountReconciliationRepository(AppDbContext context) : base(context)
        {
        }

        public async Task<AccountReconciliation> GetLastReconciliationAsync(Guid accountId)
        {
            return await LatestFirst(accountId).FirstOrDefaultAsync();
        }

        public async Task<AccountReconciliation> GetPreviousReconciliationAsync(Guid accountId, DateTime date)
        {
            // The date test is strict, so a reconciliation dated exactly at date is skipped. Among
            // several on the latest earlier date, the one with the highest No is returned.
            return await LatestFirst(accountId).Where(r => r.ReconciliationDate < date).FirstOrDefaultAsync();
        }

        public async Task<IEnumerable<AccountReconciliation>> GetByAccountAsync(Guid accountId)
        {
            // An account with no reconciliations gives an empty list, not null.
            return await LatestFirst(accountId).ToListAsync();
        }

        private IQueryable<AccountReconciliation> LatestFirst(Guid accountId)
        {
            return _context.AccountReconciliations.AsNoTracking()
                .Where(r => r.AccountId == accountId)
                .OrderByDescending(r => r.ReconciliationDate).ThenByDescending(r => r.No);
        }
    }
}
