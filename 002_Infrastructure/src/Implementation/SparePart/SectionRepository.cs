/*
 * Adds to the base repository a check for whether a section name is already taken within an app
 * type.
 */
#region ========================================================================= USING =====================================================================================
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore; 
#endregion

namespace Infrastructure.Implementation.SparePart
{
    public class SectionRepository : RepositoryBase<Section>, ISectionRepository
    {
        public SectionRepository(AppDbContext context) : base(context) { }

        /// <summary>
        /// Returns true when another section has the same name and app type. A null or empty Id
        /// checks every row, while a real Id excludes that row so an edited section does not count
        /// against itself.
        /// </summary>
        public async Task<bool> IsDuplicateAsync(string name, Guid? Id = null, int appType = 0)
        {

            var query = _context.Sections.AsNoTracking().Where(x => x.Name == name).Where(x => (int)x.AppType == appType);

            if (Id != null && Id != Guid.Empty)
            {
                query = query.Where(x => x.ID != Id);
            }

            return await query.AnyAsync();
        }

    }
}
