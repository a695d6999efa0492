/*
 * Account persistence contract covering create, update, delete and fetch by id. It also reads
 * accounts as a flat list or as a tree, issues the next long account number and checks whether a
 * number is taken. A search returns AccountSearchDto rows filtered by a query and two optional
 * flags.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.Accounting
{
    public interface IAccountRepository : IRepositoryBase<Account>
    {
        Task<Account> CreateAccount(Account account);
        Task<Account> UpdateAccount(Guid id, Account account);
        Task<bool> DeleteAccount(Guid id);
        /// <summary>
        /// The return type is nullable, so callers must handle an id that matches no account.
        /// </summary>
        Task<Account?> GetAccountById(Guid id);
        Task<IEnumerable<Account>> GetAccountTree();
        Task<IEnumerable<Account>> GetAllAccounts();
        /// <summary>
        /// The parent id may be null, so a number can be requested for an account with no parent.
        /// </summary>
        Task<long> GetNextAccountNo(Guid? parentId);
        Task<bool> CheckAccountNoExists(long no, Guid? id = null);
        Task<List<AccountSearchDto>> SearchAccounts(string query, bool? IsSub = null, bool? IsFinal = null);
    }
}
