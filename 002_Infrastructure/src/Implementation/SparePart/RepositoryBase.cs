/*
 * Provides Entity Framework Core data access for one entity type T over an injected context. Every
 * write method stages its change and saves at once, and reports true when the save wrote at least
 * one row. Reads start from the context's set for T, and the private Where and Include helpers let
 * the optional predicate and include list be skipped. IsRecordUsed and GetUsageDetailsAsync both
 * call FindUsagesAsync, which scans the EF model for foreign keys pointing at T and counts the
 * referring rows through CountReferencesAsync, closed over each dependent type by reflection.
 */
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Linq.Expressions;

namespace Infrastructure.Implementation.SparePart
{
    /// <summary>
    /// Generic repository over one entity set. Reads go through the system filter (rows marked
    /// IsDeleted are hidden); RemoveAsync and RemoveRangeAsync mark rows as deleted, while
    /// DeleteRangeAsync removes them from the database.
    /// </summary>
    public class RepositoryBase<T> : IRepositoryBase<T> where T : BaseEntity, IEntity
    {
        /// <summary>
        /// Derived repositories query this context directly. SaveChangesAsync writes every pending
        /// change on the context, not only the entity passed to the current call.
        /// </summary>
        protected AppDbContext _context;

        public RepositoryBase(AppDbContext context)
        {
            _context = context;
        }

        public async Task<bool> IsDuplicateAsync(Expression<Func<T, bool>> predicate, Guid? id = null)
        {
            // The row with the given id is left out, so a record being edited is not a duplicate
            // of itself. If only record A has a matching name, editing A gives false, but a second
            // matching record gives true. With a null id every match counts.
            return await _context.Set<T>().Where(predicate).AnyAsync(x => id == null || x.ID != id);
        }

        public async Task<bool> AddAsync(T entity)
        {
            await _context.Set<T>().AddAsync(entity);
            return await _context.SaveChangesAsync() > 0;
        }

        public async Task<bool> AddRangeAsync(IEnumerable<T> entities)
        {
            await _context.Set<T>().AddRangeAsync(entities);
            // An empty sequence with nothing else pending saves no rows, so the result is false.
            return await _context.SaveChangesAsync() > 0;
        }

        public Task<T> GetByID(Guid id)
        {
            return GetByIDAsync(id);
        }

        public async Task<bool> CheckIdExist(Guid id)
        {
            return await _context.Set<T>().AnyAsync(x => x.ID == id);
        }

        public async Task<T> GetByIDAsync(Guid id)
        {
            return await _context.Set<T>().FirstOrDefaultAsync(x => x.ID == id);
        }

        public async Task<T> GetByIDAsync(Guid id, params Expression<Func<T, object>>[] includes)
        {
            return await Include(_context.Set<T>(), includes).FirstOrDefaultAsync(x => x.ID == id);
        }

        public async Task<T> GetAsync(Expression<Func<T, bool>> predicate)
        {
            return await _context.Set<T>().FirstOrDefaultAsync(predicate);
        }

        public IEnumerable<T> GetList(Expression<Func<T, bool>>? predicate = null)
        {
            return Where(_context.Set<T>(), predicate).ToList();
        }

        public async Task<List<T>> GetListAsync(Expression<Func<T, bool>> predicate)
        {
            return await Where(_context.Set<T>(), predicate).ToListAsync();
        }

        public async Task<List<T>> GetAllAsync()
        {
            return await _context.Set<T>().ToListAsync();
        }

        public Task<T> GetFirstAsync()
        {
            return GetFirstAsync(null);
        }

        public async Task<T> GetFirstAsync(Expression<Func<T, bool>>? predicate = null)
        {
            // Without an ordering, FirstOrDefaultAsync returns whichever matching row the database
            // yields first, or null when none match.
            return await Where(_context.Set<T>(), predicate).FirstOrDefaultAsync();
        }

        public async Task<List<T>> GetAllAsync(params Expression<Func<T, object>>[] includes)
        {
            return await Include(_context.Set<T>(), includes).ToListAsync();
        }

        public async Task<List<T>> GetAllAsync(Expression<Func<T, bool>>? predicate = null, params Expression<Func<T, object>>[] includes)
        {
            return await Where(Include(_context.Set<T>(), includes), predicate).ToListAsync();
        }

        public IQueryable<T> GetQueryable()
        {
            // Nothing runs until the caller enumerates the query, so callers can add filters,
            // ordering and includes first.
            return _context.Set<T>();
        }

        public async Task<int> CountAsync(Expression<Func<T, bool>>? predicate = null)
        {
            return await Where(_context.Set<T>(), predicate).CountAsync();
        }

        public async Task<bool> UpdateAsync(T entity)
        {
            // Update attaches an untracked entity and marks it modified, so all its mapped columns
            // are written, not only the changed ones.
            _context.Set<T>().Update(entity);
            return await _context.SaveChangesAsync() > 0;
        }

        public async Task<bool> UpdateRangeAsync(List<T> entity)
        {
            _context.Set<T>().UpdateRange(entity);
            return await _context.SaveChangesAsync() > 0;
        }

        public async Task<bool> RemoveAsync(T entity)
        {
            entity.Delete();
            // Update makes the flagged entity get saved even when this context was not tracking
            // it.
            _context.Set<T>().Update(entity);
            return await _context.SaveChangesAsync() > 0;
        }

        public async Task<bool> RemoveRangeAsync(IEnumerable<T> entity)
        {
            foreach (var item in entity)
            {
                item.Delete();
                _context.Set<T>().Update(item);
            }
            return await _context.SaveChangesAsync() > 0;
        }

        public async Task<bool> DeleteRangeAsync(IEnumerable<T> entity)
        {
            // RemoveRange marks the rows for a real delete, so they leave the table instead of
            // being flagged as RemoveRangeAsync does.
            _context.Set<T>().RemoveRange(entity);
            return await _context.SaveChangesAsync() > 0;
        }

        public async Task<bool> AnyAsync()
        {
            return await _context.Set<T>().AnyAsync();
        }

        public async Task<bool> AnyAsync(Expression<Func<T, bool>> predicate)
        {
            return await _context.Set<T>().AnyAsync(predicate);
        }

        public async Task<bool> IsRecordUsed(Guid ID, List<Type> excludedTypes = null)
        {
            // firstOnly stops the scan at the first referring table that has rows, because only
            // their existence matters here.
            return (await FindUsagesAsync(ID, excludedTypes, true)).Any();
        }

        public async Task<List<string>> GetUsageDetailsAsync(Guid ID, List<Type> excludedTypes = null)
        {
            // Each referring table becomes one "Table: count" string; three referring rows give
            // that table's name followed by ": 3".
            return (await FindUsagesAsync(ID, excludedTypes, false))
                .Select(x => $"{x.Table}: {x.Count}")
                .ToList();
        }

        /// <summary>
        /// Walks the foreign keys of the EF model that point at T and counts, per referring entity,
        /// the rows (past the system filter) whose key column holds ID.
        /// </summary>
        private async Task<List<(string Table, int Count)>> FindUsagesAsync(Guid ID, List<Type> excludedTypes, bool firstOnly)
        {
            var usages = new List<(string Table, int Count)>();
            foreach (IEntityType entityType in _context.Model.GetEntityTypes())
            {
                // Owned types are stored inside their owner's row, and shared-type entities cannot
                // be reached through Set by CLR type alone, so both are skipped. Because
                // IsAssignableFrom accepts derived types, an excluded type also excludes its
                // subclasses.
                if (entityType.IsOwned() || entityType.HasSharedClrType
                    || (excludedTypes != null && excludedTypes.Any(t => t.IsAssignableFrom(entityType.ClrType))))
                    continue;

                foreach (var foreignKey in entityType.GetDeclaredForeignKeys())
                {
                    // Only single-column keys are checked, because CountReferencesAsync compares
                    // one property. The principal test also accepts keys that point at a base
                    // class of T.
                    if (foreignKey.Properties.Count != 1 || !foreignKey.PrincipalEntityType.ClrType.IsAssignableFrom(typeof(T)))
                        continue;

                    var property = foreignKey.Properties[0];
                    // The dependent type is known only at run time, so the generic method is
                    // closed over it by reflection, and awaiting the cast Task<int> unwraps the
                    // count.
                    var count = await (Task<int>)typeof(RepositoryBase<T>)
                        .GetMethod(nameof(CountReferencesAsync), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!
                        .MakeGenericMethod(entityType.ClrType)
                        .Invoke(this, new object[] { property.Name, property.ClrType, ID })!;
                    if (count > 0)
                    {
                        usages.Add((entityType.GetTableName() ?? entityType.ClrType.Name, count));
                        if (firstOnly) return usages;
                    }
                }
            }
            return usages;
        }

        private Task<int> CountReferencesAsync<TDependent>(string propertyName, Type propertyType, Guid ID) where TDependent : class
        {
            // Builds e => EF.Property(e, propertyName) == ID, so EF can translate the key
            // comparison to SQL without a compile-time property. The constant needs a propertyType
            // that can hold a Guid, such as Guid or Guid?.
            var parameter = Expression.Parameter(typeof(TDependent), "e");
            var predicate = Expression.Lambda<Func<TDependent, bool>>(
                Expression.Equal(
                    Expression.Call(typeof(EF), nameof(EF.Property), new[] { propertyType }, parameter, Expression.Constant(propertyName)),
                    Expression.Constant(ID, propertyType)),
                parameter);
            return _context.Set<TDependent>().CountAsync(predicate);
        }

        private static IQueryable<T> Where(IQueryable<T> query, Expression<Func<T, bool>>? predicate)
        {
            // A null predicate returns the query unchanged, so the optional-predicate overloads
            // then return every row.
            return predicate == null ? query : query.Where(predicate);
        }

        private static IQueryable<T> Include(IQueryable<T> query, Expression<Func<T, object>>[] includes)
        {
            // A null array counts as empty, so calling with no includes gives the plain set.
            foreach (var include in includes ?? Array.Empty<Expression<Func<T, object>>>())
                query = query.Include(include);
            return query;
        }
    }
}
