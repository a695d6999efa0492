/*
 * Declares item category access: filtered listing, a deletability check, numbering under a parent,
 * renumbering all categories and a search list.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;

namespace DomainServices.Interface;

public interface IItemCategoryRepository : IRepositoryBase<ItemCategory>
{
    /// <summary>
    /// The defaults make GetAsync() callable with no arguments: filter None and no type list.
    /// </summary>
    Task<List<ItemCategory>> GetAsync(ItemCategoryFilter Filter = ItemCategoryFilter.None, List<ItemType>? Types = null);
    Task<bool> CheckDeleteAbleAsync(Guid ID);
    Task<long> GetNo(Guid? ParentID);
    Task RenumberForAllCategory();
    Task<List<ItemCategorySearchListDto>> ItemCategorySearchList(string search, int StartLevel, ItemType? Type, ItemCategoryFilter Filter);
}
