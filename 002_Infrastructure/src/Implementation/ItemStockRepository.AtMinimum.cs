/*
 * Reports how much stock each item category holds against that category's minimum order level,
 * optionally narrowed to one warehouse and one category, by grouping stock rows per category in a
 * single database query.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Interface.Spinning;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Infrastructure.Implementation
{
    public partial class ItemStockRepository : SparePart.RepositoryBase<ItemStock>, IItemStockRepository
    {

        public async Task<List<ItemAtMinimumDTO2>> ItemAtMinimum(ItemAtMinimumFilter Filter)
        {
            // Each WhereIf gets a condition that is false for Guid.Empty. The category match
            // covers the category itself and its direct children only, not deeper descendants.
            // Category name, minimum and parent name sit in the group key, so they come out as one
            // value per group. Example: a total of 30 against a MinimumOrder of 50 gives Diff -20.
            var Result = await _context.ItemStock
                .Include(x => x.Item)
                .ThenInclude(x => x.Category)
                .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.WarehouseID == Filter.WarehouseID)
                .WhereIf(Filter.CategoryID != Guid.Empty, x => x.Item.CategoryID == Filter.CategoryID || x.Item.Category.ParentID == Filter.CategoryID)
                .GroupBy(x => new
                {
                    CategoryID = x.Item.CategoryID,
                    CategoryName = x.Item.Category.Name,
                    MinimumOrder = x.Item.Category.MinimumOrder,
                    CategoryParentName = x.Item.Category.Parent.Name
                })
                .Select(x => new ItemAtMinimumDTO2()
                {
                    CategoryID = x.Key.CategoryID,
                    CategoryParentName = x.Key.CategoryParentName,
                    CategoryName = x.Key.CategoryName,
                    Count = x.Sum(x=>x.Quantity),
                    MinimumOrder = x.Key.MinimumOrder,
                    Diff = x.Sum(x=>x.Quantity) - x.Key.MinimumOrder
                }).ToListAsync();
            // Categories with no stock rows after filtering do not appear in the list.
            return Result;
        }
    }
}
