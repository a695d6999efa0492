/*
 * Builds the numbering scheme for spare-part categories and the spare parts in them, and answers
 * filter and delete-check queries against the category table. A child category's number is its
 * parent's number with a suffix appended, and a spare part's number is its category's number
 * followed by a three-digit sequence. GetNo proposes the next number for a new category.
 * RenumberForAllCategory walks the tree from the roots and reassigns numbers to every category and
 * spare part below them. The renumber methods only edit tracked entities, so nothing is persisted
 * until the SaveChanges in RenumberForAllCategory.
 */
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Implementation;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using static DomainServices.Interface.ISparePartCategoryRepository;

namespace Infrastructure.Implementation.SparePart
{
    public class SparePartCategoryRepository : RepositoryBase<SparePartCategory>, ISparePartCategoryRepository
    {
        public SparePartCategoryRepository(AppDbContext context) : base(context)
        {

        }
        public async Task<List<SparePartCategory>> GetAsync(SparePartCategoryFilter Filter = SparePartCategoryFilter.None)
        {
            var query = _context.SparePartCategory.AsQueryable();
            switch (Filter)
            {
                case SparePartCategoryFilter.HasChild:
                    // Kept as an IQueryable so EF Core can fold it into the main query as a
                    // subquery. The result keeps categories whose ID is no category's ParentID,
                    // which means categories with no children.
                    var parentIDs = _context.SparePartCategory.Select(x=>x.ParentID).Where(x => x != null).Distinct().AsQueryable();
                    query = query.Where(x => !(parentIDs.Contains(x.ID)));
                    break;
                case SparePartCategoryFilter.HasNoSparePart:
                    // Also composed as a subquery, so only categories that no spare part
                    // references remain.
                    var SparePartsIDs = _context.SpareParts.Select(x=>x.CategoryID).AsQueryable();
                    query = query.Where(x => !(SparePartsIDs.Contains(x.ID)));
                    break;
                case SparePartCategoryFilter.Parent:
                    query = query.Where(x => x.ParentID == null);
                    break;
            }
            return await query.ToListAsync();
        }
        public async Task<bool> CheckDeleteAbleAsync(Guid ID)
        {
            // True when some category names this one as its parent. Deletion is allowed only when
            // neither child categories nor spare parts point at the ID.
            var res = await GetQueryable().AnyAsync(x => x.ParentID == ID);
            var b = await _context.SpareParts.AnyAsync(x => x.CategoryID == ID);
            return !res && !b;
        }
        public async Task<long> GetNo(Guid? ParentID)
        {
            try
            {


                if (ParentID == null)
                {
                    // When the table is empty the first root category gets number 1.
                    if (await _context.SparePartCategory.AsNoTracking().AnyAsync())
                        return (await _context.SparePartCategory.AsNoTracking().Where(x => x.ParentID == null).MaxAsync(x => x.No)).IsNull(1L) + 1L;
                    else
                        return 1L;
                }
                else
                {
                    // Child holds the parent's own No and Level. If ParentID matches no row, Child
                    // is null and converting the resulting empty string throws.
                    var Child = await _context.SparePartCategory.AsNoTracking().Where(x => x.ID == ParentID).Select(x => new
                    {
                        x.No,
                        x.Level
                    }).FirstOrDefaultAsync();
                    var List = await _context.SparePartCategory.AsNoTracking().Where(x => x.ParentID == ParentID).ToListAsync();
                    // Once siblings exist, the next number is the largest sibling number plus one,
                    // for example 301 and 302 give 303.
                    if (List.Count > 0)
                        return List.Max(x => x.No) + 1L;
                    var Zeros = "";
                    // For the first child, levels 0 and 1 append "01" and level 2 appends "001",
                    // so parent 3 gives 301. Any other level appends nothing.
                    switch (Child?.Level)
                    {
                        case 0:
                            Zeros = "01";
                            break;
                        case 1:
                            Zeros = "01";
                            break;
                        case 2:
                            Zeros = "001";
                            break;
                    }
                    return Convert.ToInt64($"{Child?.No}{Zeros}");
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        public async Task RenumberForAllCategory()
        {

            try
            {


                // Root numbers themselves are not changed, and only their descendants and spare
                // parts are renumbered.
                var AllMainCategories = await _context.SparePartCategory.Where(x => x.ParentID == null).OrderBy(x => x.No).ToListAsync();
                foreach (var parent in AllMainCategories)
                {
                    await RenumberForAllSparePart(parent.ID, parent.No);
                    var Children = _context.SparePartCategory.Where(x => x.ParentID == parent.ID).OrderBy(x => x.No).ToList();
                    // Direct children of a root always get root number plus "01" regardless of
                    // Level, so root 2 gives 201, 202, and so on.
                    var ChildNo = long.Parse($"{parent.No}01");
                    foreach (var child in Children)
                    {
                        child.No = ChildNo++;
                        await RenumberForAllSparePart(child.ID, child.No);
                        await RenumberSubCategories(child);

                    }
                    ChildNo = 1;
                }
                // Persists every number and barcode changed by the whole recursive walk in one
                // save.
                _context.SaveChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }
        private async Task RenumberSubCategories(SparePartCategory parent)
        {
            var Children = await _context.SparePartCategory.Where(x => x.ParentID == parent.ID).OrderBy(x => x.No).ToListAsync();
            var Zeros = "";
            switch (parent.Level)
            {
                case 0:
                case 1:
                    Zeros = "01";
                    break;
                case 2:
                    Zeros = "001";
                    break;
            }
            // long.Parse throws OverflowException once the concatenated digits exceed the long
            // range in deep trees.
            var ChildNo = long.Parse($"{parent.No}{Zeros}");
            foreach (var child in Children)
            {
                child.No = ChildNo++;
                await RenumberForAllSparePart(child.ID, child.No);
                await RenumberSubCategories(child);
            }
        }
        public async Task RenumberForAllSparePart(Guid CategoryID, long CategoryNO)
        {
            var SpareParts = await _context.SpareParts.Where(x => x.CategoryID == CategoryID).OrderBy(x => x.No).ToListAsync();
            // Category 201 yields parts 201001, 201002, and so on, with the barcode set to the
            // same digits. The method does not save, so the caller must call SaveChanges.
            var SparePartno = long.Parse($"{CategoryNO}001");
            foreach (var SparePart in SpareParts)
            {
                SparePart.No = SparePartno;
                SparePart.Barcode = SparePartno.ToString();
                SparePartno++;
            }
        }
    }
}
