using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    /// <summary>
    /// Generic data-access contract shared by every repository; T must be both a BaseEntity and an
    /// IEntity, so these members apply only to persisted domain entities.
    /// </summary>
    public interface IRepositoryBase<T> where T : BaseEntity, IEntity
    {
        /// <summary>
        /// Pass the id of the record being edited so it is excluded from the duplicate check; leave
        /// it null when adding a new record.
        /// </summary>
        public Task<bool> IsDuplicateAsync(Expression<Func<T, bool>> predicate, Guid? id = null);

        Task<bool> AddAsync(T entity);

        Task<bool> AddRangeAsync(IEnumerable<T> entities);

        /// <param name="id"> ID </param>
        Task<T> GetByID(Guid id);

        /// <summary>
        /// Answers only whether a record with this id exists, without loading it.
        /// </summary>
        Task<bool> CheckIdExist(Guid id);

        Task<T> GetByIDAsync(Guid id);

        Task<T> GetAsync(Expression<Func<T, bool>> predicate);


        /// <summary>
        /// Get List based on predicate if has any filter
        /// </summary>
        /// <param name="predicate">where T</param>
        IEnumerable<T> GetList(Expression<Func<T, bool>>? predicate = null);

        /// <summary>
        /// Get List based on predicate if has any filter
        /// </summary>
        /// <param name="predicate">where T</param>
        Task<List<T>> GetListAsync(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Get List based on System Filter [ IsActive && Deleted by user ] without any extra logic
        /// </summary>
        Task<List<T>> GetAllAsync();

        /// <summary>
        /// Get First row based on System Filter [ IsActive && Deleted by user ] without any extra logic
        /// </summary>
        Task<T> GetFirstAsync();

        /// <summary>
        /// Get First row based on condition and System Filter [ IsActive && Deleted by user ]
        /// </summary>
        Task<T> GetFirstAsync(Expression<Func<T, bool>>? predicate = null);

        /// <summary>
        /// Get List based on System Filter [ IsActive && Deleted by user ] without any extra logic
        /// </summary>
        Task<List<T>> GetAllAsync(params Expression<Func<T, object>>[] includes);

        /// <summary>
        /// Get List based System Filter [ IsActive && Deleted by user ] and predicate if has any filter
        /// </summary>
        Task<List<T>> GetAllAsync(Expression<Func<T, bool>>? predicate = null, params Expression<Func<T, object>>[] includes);
        /// <summary>
        /// Returns a query that has not run yet, so callers can add filters or projections before
        /// it reaches the database.
        /// </summary>
        IQueryable<T> GetQueryable();

        /// <summary>
        /// Count the number of fileted entities
        /// </summary>
        /// <param name="predicate">Lambda expresstion for the conditions</param>
        Task<int> CountAsync(Expression<Func<T, bool>>? predicate = null);

        /// <summary>
        /// Each write method reports success as a bool rather than throwing, so callers must check
        /// the result.
        /// </summary>
        Task<bool> UpdateAsync(T entity);

        Task<bool> UpdateRangeAsync(List<T> entity);

        /// <summary>
        /// Removal and deletion are separate members; the shown contract does not say how
        /// RemoveRangeAsync and DeleteRangeAsync differ, so check the implementation before
        /// swapping one for the other.
        /// </summary>
        Task<bool> RemoveAsync(T entity);

        Task<bool> RemoveRangeAsync(IEnumerable<T> entity);

        Task<bool> DeleteRangeAsync(IEnumerable<T> entity);

        /// <param name="id"> ID </param>
        Task<T> GetByIDAsync(Guid id, params Expression<Func<T, object>>[] includes);


        Task<bool> AnyAsync();
        Task<bool> AnyAsync(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Checks whether other records still refer to this ID; types in excludedTypes are skipped,
        /// and null means none are excluded.
        /// </summary>
        Task<bool> IsRecordUsed(Guid ID, List<Type> excludedTypes = null);
        /// <summary>
        /// Same search as IsRecordUsed, but returns a description of each usage so it can be shown
        /// to the user.
        /// </summary>
        Task<List<string>> GetUsageDetailsAsync(Guid ID , List<Type> excludedTypes = null);
    }
}
