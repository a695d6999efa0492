/*
 * Summarizes stock in the ready-product warehouse. The database groups stock rows by category,
 * parent category and thread number and sums their quantities. The rows are then regrouped in
 * memory by parent category, and each group is followed by a subtotal row.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Data;
using DomainServices.Interface.General;
using DomainServices.Interface.Spinning;
using DomainServices.Entities.General;
using System.Linq;
using DomainServices;

namespace Infrastructure.Implementation
{
    public partial class ItemStockRepository : RepositoryBase<DomainServices.Entities.Spinning.ItemStock>, IItemStockRepository
    {
        public async Task<List<ItemStockGroupedDTO>> GetItemStockGrouped()
        {
            // Only the first Setting row is read, and its ready-product warehouse ID filters the
            // stock query.
            var setting = await _context.Setting.FirstOrDefaultAsync();
            // Example: two rows that share a category and thread, with quantities 5 and 3, become
            // one row with Count 8.
            var q = await GetQueryable().Include(x => x.Item).ThenInclude(x => x.Category).ThenInclude(x => x.Parent).Where(x => x.WarehouseID == setting.ReadyProductWarehouseID)
                                          .GroupBy(x => new { x.Item.CategoryID, x.Item.Category.Name, ParentName = x.Item.Category.Parent.Name, ThreadNumber = x.Item.ThreadNumber }).Select(x => new ItemStockGroupedDTO
                                          {
                                              ParentCategory = x.Key.ParentName,
                                              SubCategory = x.Key.Name,
                                              ThreadNumber = x.Key.ThreadNumber ?? "",
                                              Count = x.Sum(x => x.Quantity),
                                          }).ToListAsync();

            var qFinal = new List<ItemStockGroupedDTO>();


            // Regrouping keeps each parent category's rows together, in first-seen order.
            foreach (var parentCategoryGroup in q.GroupBy(x => x.ParentCategory))
            {

                qFinal.AddRange(parentCategoryGroup);
                // The subtotal row sets only ParentCategory, a fixed prefix plus the parent name,
                // and Count, the sum of the group's counts.
                qFinal.Add(new ItemStockGroupedDTO
                {
                    ParentCategory = "إجمالي المجموعة " + parentCategoryGroup.Key,
                    Count = parentCategoryGroup.Sum(x => x.Count),

                });

            }
            return qFinal;
        }
    }
}
