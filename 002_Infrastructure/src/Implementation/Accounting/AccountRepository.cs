/*
 * Persists chart-of-accounts records through the shared repository base and the application
 * database context. Accounts form a tree through ParentAccountId, and Level holds each account's
 * depth, starting at 1 for roots. Creating an account or changing its parent recomputes Level from
 * the parent, and a move also walks the account's descendants to relevel them. Account numbers are
 * suggested by extending the parent's number, and deletion is refused while child accounts or
 * journal lines refer to the account. After a create or update, a Customer or Vendor account with
 * a RelatedId writes its ID back onto the matching vendor row.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General;
using DomainServices.Interface.Accounting;
using Infrastructure.Implementation;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.Accounting
{
    public class AccountRepository : RepositoryBase<Account>, IAccountRepository
    {
        public AccountRepository(AppDbContext context) : base(context)
        {
        }

        public async Task<Account> CreateAccount(Account account)
        {
            // Level is the parent's Level plus one, so a child of a level-2 account becomes level
            // 3; an unknown parent id throws before anything is stored.
            if (account.ParentAccountId.HasValue)
            {
                var parent = await _context.Accounts.FindAsync(account.ParentAccountId.Value);
                if (parent == null)
                {
                    throw new InvalidOperationException("Parent account not found.");
                }
                account.Level = parent.Level + 1;
            }
            else
            {
                account.Level = 1;
            }

            // No is checked against every account, not only against siblings.
            if (await _context.Accounts.AnyAsync(a => a.No == account.No))
            {
                throw new InvalidOperationException($"Account with No {account.No} already exists.");
            }

            await AddAsync(account);

            // For Customer or Vendor accounts, RelatedId is looked up in the Vendor set. When a
            // vendor is found, its AccountId is set to this account's ID and saved; an unmatched
            // RelatedId is ignored.
            if (account.SubAccountType == SubAccountType.Customer || account.SubAccountType == SubAccountType.Vendor)
            {
                if (account.RelatedId != null)
                {
                    var vendor = await _context.Vendor.FindAsync(account.RelatedId.Value);
                    if (vendor != null)
                    {
                        vendor.AccountId = account.ID;
                        _context.Entry(vendor).State = EntityState.Modified;
                        await _context.SaveChangesAsync();
                    }
                }
            }
            return account;
        }

        public async Task<bool> DeleteAccount(Guid id)
        {
            var account = await _context.Accounts.FindAsync(id);
            // A missing id yields false, while the checks below throw, so callers must handle both
            // outcomes.
            if (account == null) return false;

            // Children are checked before journal lines, so an account that has both reports the
            // child-account error.
            if (await _context.Accounts.AnyAsync(a => a.ParentAccountId == id))
            {
                throw new InvalidOperationException("Cannot delete account with child accounts.");
            }

            if (await _context.JournalEntryLines.AnyAsync(l => l.AccountId == id))
            {
                throw new InvalidOperationException("Cannot delete account with associated transactions.");
            }

            await RemoveAsync(account);
            return true;
        }

        public async Task<Account?> GetAccountById(Guid id)
        {
            // Returns null when no account has the id.
            return await _context.Accounts
                .Include(a => a.ParentAccount)
                .Include(a => a.Currency)
                .FirstOrDefaultAsync(a => a.ID == id);
        }

        /// <summary>
        /// Returns a flat list ordered by No; the hierarchy is carried by ParentAccountId and
        /// Level.
        /// </summary>
        public async Task<IEnumerable<Account>> GetAccountTree()
        {
            return await _context.Accounts
                .OrderBy(a => a.No)
                .ToListAsync();
        }

        public async Task<IEnumerable<Account>> GetAllAccounts()
        {
            return await _context.Accounts
                .OrderBy(a => a.No)
                .ToListAsync();
        }

        public async Task<Account> UpdateAccount(Guid id, Account account)
        {
            try
            {
                var existing = await _context.Accounts.FindAsync(id);
                if (existing == null) throw new KeyNotFoundException("Account not found");

                // The caller's RowVersion replaces the original value, so the save is compared
                // against the version the caller loaded rather than the one just read. A change
                // made in between then surfaces as DbUpdateConcurrencyException, which is caught
                // below.
                if (account.RowVersion != null)
                {
                    _context.Entry(existing).Property(x => x.RowVersion).OriginalValue = account.RowVersion;
                }


                existing.Name = account.Name;

                // Level is recomputed only when the parent changes; descendants of the moved
                // account are relevelled along with it.
                if (existing.ParentAccountId != account.ParentAccountId)
                {
                    existing.ParentAccountId = account.ParentAccountId;

                    if (account.ParentAccountId.HasValue)
                    {
                        var parent = await _context.Accounts.FindAsync(account.ParentAccountId.Value);
                        // An unknown parent id leaves Level at 1, the same as a root.
                        existing.Level = (parent?.Level ?? 0) + 1;
                    }
                    else
                    {
                        existing.Level = 1;
                    }

                    // This is a breadth-first walk: each dequeued account's children get its Level
                    // plus one and are queued in turn. Moving an account under a level-3 parent
                    // makes it level 4, its children level 5 and its grandchildren level 6.
                    var pending = new Queue<Account>();
                    pending.Enqueue(existing);
                    while (pending.Count > 0)
                    {
                        var current = pending.Dequeue();
                        var children = await _context.Accounts.Where(a => a.ParentAccountId == current.ID).ToListAsync();
                        foreach (var child in children)
                        {
                            child.Level = current.Level + 1;
                            pending.Enqueue(child);
                        }
                    }
                }

                existing.CurrencyId = account.CurrencyId;
                existing.IsSub = account.IsSub;
                existing.No = account.No;
                existing.SubAccountType = account.SubAccountType;
                existing.RelatedId = account.RelatedId;
                existing.IsFinal = account.IsFinal;
                existing.UseJustCurrency = account.UseJustCurrency;
                existing.FinalAccountType = account.FinalAccountType;

                await UpdateAsync(existing);

                // This is the same vendor back-link as in CreateAccount, using the values just
                // applied.
                if (existing.SubAccountType == SubAccountType.Customer || existing.SubAccountType == SubAccountType.Vendor)
                {
                    if (existing.RelatedId != null)
                    {
                        var vendor = await _context.Vendor.FindAsync(existing.RelatedId.Value);
                        if (vendor != null)
                        {
                            vendor.AccountId = existing.ID;
                            _context.Entry(vendor).State = EntityState.Modified;
                            await _context.SaveChangesAsync();
                        }
                    }
                }

                return existing;
            }
            catch (DbUpdateConcurrencyException)
            {
                // A concurrency conflict is rethrown as InvalidOperationException carrying a fixed
                // user-facing message.
                throw new InvalidOperationException("بواسطة مستخدم آخر قام بتعديل هذا الحساب أثناء عملك عليه. يرجى إعادة تحميل البيانات والمحاولة مرة أخرى.");
            }
        }

        public async Task<long> GetNextAccountNo(Guid? parentId)
        {
            // Root numbers continue from the highest existing root No. With no roots, the nullable
            // max is null and the result is 1.
            if (parentId == null)
            {
                var maxNo = await _context.Accounts
                    .Where(a => a.ParentAccountId == null)
                    .MaxAsync(a => (long?)a.No) ?? 0;
                return maxNo + 1;
            }
            else
            {
                var parent = await _context.Accounts.FindAsync(parentId);
                if (parent == null) throw new KeyNotFoundException("Parent not found");

                var lastSibling = await _context.Accounts
                    .Where(a => a.ParentAccountId == parentId)
                    .MaxAsync(a => (long?)a.No);

                // Children continue from the highest sibling No, so siblings up to 1205 give 1206.
                // The first child of account 12 gets 12 * 100 + 1 = 1201.
                if (lastSibling != null)
                    return lastSibling.Value + 1;
                else
                    return (parent.No * 100) + 1;
            }
        }

        public async Task<bool> CheckAccountNoExists(long no, Guid? id = null)
        {
            // Passing the account's own id excludes it, so an edit that keeps its number is not
            // reported as existing.
            if (id.HasValue)
                return await _context.Accounts.AnyAsync(a => a.No == no && a.ID != id.Value);
            else
                return await _context.Accounts.AnyAsync(a => a.No == no);
        }

        public async Task<List<AccountSearchDto>> SearchAccounts(string? query, bool? IsSub, bool? IsFinal)
        {
            var q = _context.Accounts
        .AsNoTracking()
        .WhereIf(IsSub.HasValue, x => x.IsSub == IsSub)
        .WhereIf(IsFinal.HasValue, x => x.IsFinal == IsFinal)
        .AsQueryable();

            // A null, empty or whitespace query returns every account that passes the flag
            // filters, ordered by No.
            if (string.IsNullOrWhiteSpace(query))
            {
                return await q
                    .OrderBy(a => a.No)
                    .Select(a => new AccountSearchDto
                    {
                        ID = a.ID,
                        No = a.No,
                        Name = a.Name,
                        CurrentBalance = a.CurrentBalance,
                        CurrencyName = a.Currency != null ? a.Currency.Name : ""
                    })
                    .ToListAsync();
            }
            else
            {
                // Matches a substring of the name or of No's decimal text, so "12" matches
                // accounts 12, 120 and 3120. CurrencyName is empty when no currency is linked.
                return await q
                    .Where(a => a.Name.Contains(query) || a.No.ToString().Contains(query))
                    .OrderBy(a => a.No)
                    .Select(a => new AccountSearchDto
                    {
                        ID = a.ID,
                        No = a.No,
                        Name = a.Name,
                        CurrentBalance = a.CurrentBalance,
                        CurrencyName = a.Currency != null ? a.Currency.Name : ""
                    })
                    .ToListAsync();
            }
        }
    }
}
