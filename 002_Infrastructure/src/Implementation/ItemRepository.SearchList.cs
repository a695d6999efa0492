/*
 * Builds the list rows for an item search: items come either from the whole catalogue or from one
 * manufacturing lot, are narrowed by type and category, and get their summed stock and a price
 * from GetAveragePriceItem. The rows are then filtered by balance and by search text. Each step
 * only composes a query, and nothing runs until the ordered ToListAsync at the end.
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
using System.Threading.Tasks;

namespace Infrastructure.Implementation
{
    public partial class ItemRepository : RepositoryBase<Item>, IItemRepository
    {
        public async Task<List<ItemSearchListDTO>> GetItemSearchList(int[] itemType, Guid? CategoryID, Guid? WarehouseID, Guid? LotID, string search, bool showJustItemsHaveBalance)
        {
            IQueryable<Item> items = null;

            // An empty LotID means the whole catalogue. A null LotID does not equal Guid.Empty, so
            // it falls to the lot branch and is compared against HeaderID.
            if (LotID == Guid.Empty)
            {
                items = _context.Item.Include(item => item.UnitObject).WhereIf(
                        itemType != null,
                        item => Enumerable.Contains(itemType, (int)item.Type)
                    ).WhereIf(
                        CategoryID != null,
                        item => item.CategoryID == CategoryID
                    ).
                     AsQueryable();
            }
            else if (LotID != Guid.Empty && _context.manufacturingItemResults != null)
            {
                // Items are reached through the lot's result rows, so an item named on several
                // rows of the lot can appear more than once.
                items = _context.manufacturingItemResults.Where(
                        X => X.HeaderID == LotID
                    ).Select(
                        I => I.Item
                    ).WhereIf(
                        itemType != null,
                        item => Enumerable.Contains(itemType, (int)item.Type)
                    ).WhereIf(
                            CategoryID != null,
                            item => item.CategoryID == CategoryID
                        );
            }

            // Stock sums Quantity per item over one warehouse when WarehouseID is set and
            // non-empty, and over all warehouses otherwise.
            var result = new
            {
                Stock = _context.ItemStock.WhereIf(
                        WarehouseID != null && WarehouseID != Guid.Empty,
                        x => x.WarehouseID == WarehouseID
                    ).GroupBy(
                        x => x.ItemID
                    ).Select(
                        g => new
                        {
                            ItemID = g.Key,
                            Count = g.Sum(x => x.Quantity)
                        }
                    ).
                    AsQueryable(),
                lastPrices = GetAveragePriceItem()
            };

            // Count is the item's summed stock, or 0 when it has no stock rows; rows of 5 and 3
            // give 8. With showJustItemsHaveBalance, items whose Count is 0 or less are dropped.
            // TypeName maps four item types to labels and any other type to an empty string.
            var ItemSearchListDTOs = items?.Select(item => new ItemSearchListDTO()
            {
                ID = item.ID,
                No = item.No,
                Name = item.Name,
                CategoryName = item.Category.Name,
                CategoryID = item.Category.ID,
                Count = result.Stock.Select(x => x.ItemID).Contains(item.ID) ? result.Stock.Where(s => s.ItemID == item.ID).Sum(x => x.Count) : 0,
                LastPurchasePrice = result.lastPrices.FirstOrDefault((x => x.ItemID == item.ID)).LastPrice,
                Unit = item.UnitObject.Name,
                ThreadNumber = item.ThreadNumber,
                TypeName = item.Type == ItemType.RawMaterials ? "مواد خام" :
                           item.Type == ItemType.PackingMaterials ? "مواد تعبئة" :
                           item.Type == ItemType.ReadyMadeMaterials ? "مواد جاهزه" :
                           item.Type == ItemType.Perished ? "هالك" : ""
            }).WhereIf(
                            showJustItemsHaveBalance,x=>x.Count > 0
                        );

            var ItemSearchListDTOsFiltered = ItemSearchListDTOs;

            if (!string.IsNullOrEmpty(search))
            {
                // A match is a substring of the number, of the "No - Name" text, of the category
                // name, unit or type label; for No 12 and Name Bolt, "2 - B" matches.
                ItemSearchListDTOsFiltered = ItemSearchListDTOs
                    .Where(x => x.No.ToString().Contains(search) || (x.No + " - " + x.Name)
                    .Contains(search) || x.CategoryName
                    .Contains(search) || x.Unit.Contains(search) || x.TypeName.Contains(search));
            }
            // Ordering by No and ToListAsync run the whole composed query.
            return await ItemSearchListDTOsFiltered.OrderBy(x => x.No).ToListAsync();

        }

    }
}
