/*
 * Builds a read-only, time-ordered list of user transactions for display. The filter's user ID is
 * first mapped to that user's identity ID. Transactions are then narrowed by user, action type,
 * search text and date range, joined to users and screens, and shaped into DTOs.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Interface.General;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.SparePart
{
    public class UserTransactionRepository : RepositoryBase<UserTransaction>, IUserTransactionRepository
    {
        public UserTransactionRepository(AppDbContext context) : base(context) { }

        public async Task<List<UserTransactionDTO>> GetUserTransaction(UserTransactionFilter filter)
        {
            // Empty means no user filter. It stays empty when the filter names no user or no User
            // row has that ID, and in both cases transactions of all users are returned.
            Guid UserID = Guid.Empty;
            if (filter.UserID != Guid.Empty)
            {
                User user = await _context.User.FirstOrDefaultAsync(x => x.ID == filter.UserID);
                if (user != null)
                    UserID = user.AspUserID;
            }

            // The date test drops the time, so both ends are whole days and inclusive: a ToDate on
            // the 5th keeps a 23:59 entry that day. Both joins are inner, so a transaction with no
            // matching User row, or with no Screen sharing its table name and type, is left out.
            // Added, Deleted and Modified become Arabic labels, and any other state gets the
            // Arabic label for unknown. Date and Time both get the full timestamp.
            var q = _context.UserTransactions.AsNoTracking()
                .WhereIf(UserID != Guid.Empty, ut => ut.UserId == UserID)
                .WhereIf(filter.ActionType != null, ut => ut.ActionType == filter.ActionType)
                .WhereIf(filter.Search != null && filter.Search != string.Empty, ut => ut.Name.Contains(filter.Search) || ut.No.ToString().Contains(filter.Search))
                .Where(ut => ut.Timestamp.Date >= filter.FromDate.Date && ut.Timestamp.Date <= filter.ToDate.Date)
                .Join(_context.User, ut => ut.UserId, u => u.AspUserID, (ut, u) => new { UserTransaction = ut, User = u })
                .Join(_context.Screens, combined => new { TableName = combined.UserTransaction.TableName, TypeEnumNumber = combined.UserTransaction.Type }, s => new { TableName = s.TableName, TypeEnumNumber = s.TypeEnumNumber }, (combined, s) => new { combined.UserTransaction, combined.User, Screen = s })
                .Select(x => new
                {
                    UserName = x.User.Name,
                    ArabicName = x.Screen.ArabicName,
                    ScreenGroupName = x.Screen.ScreenGroup.ArabicName,
                    UserTransactionName = x.UserTransaction.Name,
                    No = x.UserTransaction.No, 
                    ActionType = x.UserTransaction.ActionType,
                    Timestamp = x.UserTransaction.Timestamp
                })
                .OrderBy(x => x.Timestamp)
                .Select(result => new UserTransactionDTO
                {
                    UserName = result.UserName,
                    ScreenGroupName = result.ScreenGroupName,
                    ScreenName = result.ArabicName,
                    Name = result.UserTransactionName,
                    No = result.No,
                    ActionType = result.ActionType == EntityLogState.Added ? "إضافة" : result.ActionType == EntityLogState.Deleted ? "حذف" : result.ActionType == EntityLogState.Modified ? "تعديل" : "غير معروف",
                    Date = result.Timestamp,
                    Time = result.Timestamp
                }).ToListAsync();

            // The query built above runs against the database only here.
            var list = await q;
            return list;
        }
    }
}
