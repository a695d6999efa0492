/*
 * Generic contract for entities with a Guid ID: a queryable source, full lists with or without
 * details, a predicate count, lookup by id and update by id, plus the UnitOfWork it exposes.
 */
using System.Linq.Expressions;
using DomainServices.Entities.Spinning;

namespace DomainServices.Interface;

public interface IRepositoryBase<T> where T : class, IEntity
{
    IUnitOfWork UnitOfWork { get; }

    IQueryable<T> Queryable();
    Task<ICollection<T>> GetAsync();
    Task<ICollection<T>> GetWithDetailsAsync();
    Task<int> CountAsync(Expression<Func<T, bool>> Predicate);
    Task<T?> GetByIdAsync(Guid id);
    Task<T?> UpdateAsync(Guid id, T _T);
}
