/*
 * Detects unit names that are already used within the same spare-part or non-spare-part group,
 * reading without change tracking.
 */
using DomainServices.Entities.General;
using DomainServices.Interface.General;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.General
{
    internal class UnitRepository : RepositoryBase<Unit>, IUnitRepository
    {
        public UnitRepository(AppDbContext context) : base(context)
        {
        }

        public async Task<bool> IsDuplicateAsync(bool isSparePart, string name, Guid? id = null)
        {
            var query = _context.Units.AsNoTracking().Where(x => x.Name == name && x.IsSparePart == isSparePart);
            // A null or empty id means a new unit. Otherwise that unit is excluded, so saving a
            // unit under its own name is not a duplicate.
            if (id.HasValue && id != Guid.Empty)
            {
                query = query.WhereIf(id.HasValue, entity => entity.ID != id!.Value);
            }
            return await query.AnyAsync();
        }

    }
}
