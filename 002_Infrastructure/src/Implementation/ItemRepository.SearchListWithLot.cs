/*
 * Builds a searchable list of items with their stock quantity and a price value, all as one
 * deferred database query. Per-item stock sums and the price rows from GetAveragePriceItem are
 * looked up inside the item projection. Results are then filtered by balance and search text, and
 * the query runs only at the final ToListAsync.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Threading.Tasks;
using static Microsoft.EntityFrameworkCore.DbLoggerCategory;

namespace Infrastructure.Implementation
{
    public partial class ItemRepository : RepositoryBase<Item>, DomainServices.Interface.IItemRepository
    {
        public async Task<List<ItemSearchListDTO_LotItem>> GetItemSearchListWithLot(Guid WarehouseId, List<ItemType> itemType, string search, bool ShowJustItemsHaveBalance)
        {
            // Sums Quantity per item across the matching warehouse rows, so an item held in two
            // warehouses with 5 and 3 becomes one row with Count 8.
            var groupedStock = _context.ItemStock
                .AsNoTracking()
                .WhereIf(WarehouseId != Guid.Empty, x => x.WarehouseID == WarehouseId)
                .GroupBy(x => x.ItemID)
                .Select(g => new
                {
                    ItemId = g.Key,
                    Count = g.Sum(x => x.Quantity)
                })
                .AsQueryable();


            var lastPrices = GetAveragePriceItem();

            // Count and PurchasePrice are correlated lookups by item ID. TypeName maps known
            // ItemType values to fixed labels and gives an empty string for any other type.
            var query = _context.Item
                .WhereIf(itemType != null, x => itemType.Contains(x.Type))
                .Select(item => new ItemSearchListDTO_LotItem()
                {
                    ID = item.ID,
                    No = item.No,
                    Name = item.Name,
                    CategoryName = item.Category.Name,
                    CategoryID = item.Category.ID,
                    Count = groupedStock.FirstOrDefault(gs => gs.ItemId == item.ID)!.Count,
                    PurchasePrice = lastPrices.FirstOrDefault(s => s.ItemID == item.ID)!.LastPrice,
                    Unit = item.UnitObject.Name,
                    TypeName = item.Type == ItemType.RawMaterials ? "مواد خام" : item.Type == ItemType.PackingMaterials ? "مواد تعبئة" : (item.Type == ItemType.ReadyMadeMaterials ? "مواد جاهزه" : (item.Type == ItemType.Perished ? "هالك" : ""))
                })
                .Where(x => x.Count != null);

            query = query.WhereIf(ShowJustItemsHaveBalance, x => x.Count > 0);

            if (!String.IsNullOrEmpty(search))
            {
                // Name is matched only through the combined "No - Name" text, and the number as
                // text, so searching 12 matches item 120.
                query = query.Where(x =>
                x.No.ToString().Contains(search) ||
                (x.No + " - " + x.Name).Contains(search) ||
                x.CategoryName.Contains(search) ||
                x.Unit.Contains(search) ||
                x.TypeName.Contains(search));
            }

            return await query.ToListAsync();
        }
    }
}
