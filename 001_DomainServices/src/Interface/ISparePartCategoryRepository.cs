using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface ISparePartCategoryRepository : IRepositoryBase<SparePartCategory>
    {
        /// <summary>
        /// The comments on each value describe which categories the filter selects.
        /// </summary>
        public enum SparePartCategoryFilter
        {
            None, // no filter just give all categories
            NoCategoryChild, // just fetch categories that have no child categories      
            NoChild, // fetch categories that no child categories or category childs                     
            JustParent, // just fetch all parent categories no caregories no category childs and not include parent                      
            HasChild = NoCategoryChild,
            HasNoSparePart = NoChild,
            Parent = JustParent
        }

        /// <summary>
        /// With the default None, every category is returned.
        /// </summary>
        Task<List<SparePartCategory>> GetAsync(SparePartCategoryFilter Filter = SparePartCategoryFilter.None);
        /// <summary>
        /// Tells whether the category may be deleted; call it before deleting.
        /// </summary>
        Task<bool> CheckDeleteAbleAsync(Guid ID);

        /// <summary>
        /// Get first number if No parent because it's first level
        /// if parent Get parent number + 0001
        /// </summary>
        Task<long> GetNo(Guid? ParentID);

        /// <summary>
        /// Rebuilds the numbers of every category, so parent and child numbers follow the GetNo
        /// scheme again.
        /// </summary>
        Task RenumberForAllCategory();
    }
}
