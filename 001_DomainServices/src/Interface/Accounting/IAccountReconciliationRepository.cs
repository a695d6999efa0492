/*
 * Declares account reconciliation lookups on top of the generic repository: the last one for an
 * account, one found by account and date, and all of an account's reconciliations.
 */
using DomainServices.Entities.Accounting;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace DomainServices.Interface.Accounting
{
    public interface IAccountReconciliationRepository : IRepositoryBase<AccountReconciliation>
    {
        Task<AccountReconciliation> GetLastReconciliationAsync(Guid accountId);
        Task<AccountReconciliation> GetPreviousReconciliationAsync(Guid accountId, DateTime date);
        Task<IEnumerable<AccountReconciliation>> GetByAccountAsync(Guid accountId);
    }
}
