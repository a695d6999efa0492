/*
 * Reads and maintains item categories, which form a tree linked by ParentID and whose numeric No
 * starts with the parent's number. GetAsync and ItemCategorySearchList apply the same childless
 * and item-less filters through subqueries against the category and item sets. GetNo works out the
 * next number for a new category, and CheckDeleteAbleAsync allows deletion only when no
 * sub-category or item refers to the category. RenumberForAllCategory walks the root categories
 * and their direct children and rewrites their numbers. Through RenumberForAllItem it also
 * rewrites their items' numbers, then saves all tracked changes in one SaveChanges call.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
namespace Infrastructure.Implementation.Spinning
{
    internal class ItemCategoryRepository : RepositoryBase<ItemCategory>, IItemCategoryRepository
    {
        public ItemCategoryRepository(AppDbContext context) : base(context)
        {
        }
        public async Task<List<ItemCategory>> GetAsync(ItemCategoryFilter Filter = ItemCategoryFilter.All, List<ItemType> Types = null)
        {
            IQueryable<ItemCategory> query = _context.ItemCategory.AsQueryable();
            switch (Filter)
            {
                case ItemCategoryFilter.NotHaveChild:
                    // Subquery of every category ID that is used as a parent; it stays an
                    // IQueryable so the NOT IN check is built into the same database query.
                    var parentIDs = _context.ItemCategory
                                    .Select(x => x.ParentID)
                                    .Where(x => x != null)
                                    .Distinct()
                                    .AsQueryable();
                    query = query.Where(x => !parentIDs.Contains(x.ID));
                    break;
                case ItemCategoryFilter.NotHaveItem:
                    // Any category referenced by at least one item is excluded.
                    var ItemIDs = _context.Item.Select(x => x.CategoryID).AsQueryable();
                    query = query.Where(x => !ItemIDs.Contains(x.ID));
                    break;
                case ItemCategoryFilter.Parent:
                    query = query.Where(x => x.ParentID == null);
                    break;
            }

            // The type restriction is passed with the condition Types != null, so a null list is
            // meant to leave all types in.
            return await query.WhereIf(Types != null, x => Types.Contains(x.Type)).ToListAsync();
        }
        public async Task<bool> CheckDeleteAbleAsync(Guid ID)
        {
            // Both checks must be false: a category that has sub-categories or items cannot be
            // deleted.
            var hasSubCategory = await GetQueryable().AnyAsync(x => x.ParentID == ID);
            var hasItem = await _context.Item.AnyAsync(x => x.CategoryID == ID);
            
            return !hasSubCategory && !hasItem;
        }
        public async Task<long> GetNo(Guid? ParentID)
        {
            // For a root category the next number is one past the highest root No, or 1 when the
            // table has no categories.
            if (ParentID == null)
            {
                var firstCategory = await _context.ItemCategory.AsNoTracking().AnyAsync();
                if (firstCategory)
                    return _context.ItemCategory.AsNoTracking().Where(x => x.ParentID == null).Max(x => x.No).IsNull(1) + 1;
                else
                    return 1;
            }
            var ParentData = _context.ItemCategory.AsNoTracking().Where(x => x.ID == ParentID).Select(x => new { x.No,x.Level }).FirstOrDefault();
            // If the parent already has children, the next sibling is one past the largest, e.g.
            // children 1201 and 1202 give 1203.
            var OldLastItem = _context.ItemCategory.AsNoTracking().Where(x => x.ParentID == ParentID).ToList();
            if (OldLastItem.Count > 0)
                return OldLastItem.Max(x => x.No) + 1;
            // For a first child, a suffix is appended to the parent's number as text: two digits
            // for levels 0 to 2 and three digits otherwise, so parent 12 at level 1 gives 1201.
            var nextPartNo = "";
            switch (ParentData?.Level)
            {
                case 0:
                case 1:
                    nextPartNo = "01";
                    break;
                case 2:
                    nextPartNo = "01";
                    break;
                default:
                    nextPartNo = "001";
                    break;
            }
            return Convert.ToInt64(ParentData?.No + nextPartNo);
        }
        public async Task RenumberForAllCategory()
        {
            try
            {
                var parents = await _context.ItemCategory.Where(x => x.ParentID == null).OrderBy(x => x.No).ToListAsync();
                foreach (var parent in parents)
                {
                    // Root items use the root's current No as their prefix, because roots
                    // themselves are not renumbered.
                    await RenumberForAllItem(parent.ID, parent.No);
                    var allChild = _context.ItemCategory.Where(x => x.ParentID == parent.ID).OrderBy(x => x.No).ToList();
                    // Children are renumbered one after another from the parent No followed by 01,
                    // keeping their existing order, e.g. parent 3 gives 301, 302 and so on.
                    var ChildNo = Convert.ToInt64(parent.No + "01");
                    foreach (var child in allChild)
                    {
                        // The child's new No is assigned before its items are renumbered, so the
                        // item numbers take the new prefix.
                        child.No = ChildNo++;
                        await RenumberForAllItem(child.ID, child.No);
                    }
                    ChildNo = 1;
                }
                // All category and item changes made in the loop, including those from
                // RenumberForAllItem, are saved here together.
                _context.SaveChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }
        public async Task RenumberForAllItem(Guid CategoryID, long CategoryNO)
        {
            // Items keep their order by old No and are numbered from CategoryNO followed by 001,
            // e.g. category 301 gives 301001, 301002. Only tracked entities change and nothing is
            // saved here, so the caller has to call SaveChanges.
            var Items = await _context.Item.Where(x => x.CategoryID == CategoryID).OrderBy(x => x.No).ToListAsync();
            long ItemNo = Convert.ToInt64(CategoryNO + "001");
            foreach(var item in Items)
            {
                item.No = ItemNo;
                ItemNo++;
            }
        }
        public async Task<List<ItemCategorySearchListDto>> ItemCategorySearchList(string search, int StartLevel, ItemType? Type,ItemCategoryFilter Filter)
        {
            try
            {
                // Keeps categories whose Level is at least StartLevel, and a null Type turns the
                // type check off. TypeName is fixed display text for each ItemType, or empty for
                // any other type.
                var query = _context.ItemCategory
                      .Where(item => item.Level >= StartLevel && (Type != null ? (int?)item.Type == (int?)Type : true))
                      .Select(item => new ItemCategorySearchListDto
                {
                    ID = item.ID,
                    No = item.No,
                    Name = item.Name,
                    TypeName = item.Type == ItemType.RawMaterials ? "مواد خام" :
                                item.Type == ItemType.PackingMaterials ? "مواد تعبئة" :
                                item.Type == ItemType.ReadyMadeMaterials ? "مواد جاهزه" :
                                 item.Type == ItemType.Perished ? "هالك" : "",
                }
                      );
                // The same subquery filters as in GetAsync, applied to the projected DTO by ID;
                // this switch has no case for the Parent filter.
                switch (Filter)
                {
                    case ItemCategoryFilter.NotHaveChild:
                        var parentIDs = _context.ItemCategory
                                        .Select(x => x.ParentID)
                                        .Where(x => x != null)
                                        .Distinct()
                                        .AsQueryable();
                        query = query.Where(x => !parentIDs.Contains(x.ID));
                        break;
                    case ItemCategoryFilter.NotHaveItem:
                        var ItemIDs = _context.Item.Select(x => x.CategoryID).AsQueryable();
                        query = query.Where(x => !ItemIDs.Contains(x.ID));
                        break;
                }
                // The search text can match the number, the combined "No - Name" label, the name
                // or the type label; a null or empty search returns every row that passed the
                // filters above.
                if ( !string.IsNullOrEmpty(search))
                    query = query.Where(x => x.No.ToString().Contains(search) || (x.No + " - " + x.Name).Contains(search) || x.Name.Contains(search) || x.TypeName.Contains(search));
                return await query
               .ToListAsync();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
