/*
 * Builds a stock report by joining live (not deleted) stock rows to live items and their
 * categories, applying the optional filters, and summing quantity and count per item in the
 * database. Each item's summed row is then priced in memory from GetAveragePriceItem and given a
 * rounded amount. Items are kept only when their quantity is positive, then grouped by category
 * with totals. Each group is labelled by its category type, and the groups are sorted.
 */
using System;
using DomainServices.Entities.Spinning;
using Infrastructure.Implementation.SparePart;
using DomainServices.Interface.Spinning;
using Microsoft.EntityFrameworkCore;
using DomainServices.Dto.Spinning;
using System.Linq;
using Infrastructure.Utilities;
using System.Threading.Tasks;

namespace Infrastructure.Implementation
{
    public partial class ItemStockRepository : RepositoryBase<ItemStock>, IItemStockRepository
    {
        public async Task<ItemStockReportDTO> GetReport(
            Guid? ItemCategoryID,
            string? Search,
            Guid? WarehouseID,
            int? OperationNo,
            int status)
        {

            var db = _context.ItemStock.Where(s => s.IsDeleted == false);
            var fk = _context.Item.Where(i => i.IsDeleted == false);

            // Inner joins, so stock whose item or category is deleted or missing drops out of the
            // report entirely.
            var query = db.Join(
                fk,
                stock => stock.ItemID,
                item => item.ID,
                (stock, item) => new { Stock = stock, Item = item }
            );
            var fk2 = _context.ItemCategory.Where(c => c.IsDeleted == false);

            var query2 = query.Join(
                fk2,
                si => si.Item.CategoryID,
                category => category.ID,
                (si, categories) => new
                {
                    si.Stock,
                    si.Item,
                    Category = categories
                }
            );

            // Empty Guids and empty search text are treated the same as null, so a client sending
            // Guid.Empty gets no category or warehouse filter.
            var query3 = query2
                .WhereIf(ItemCategoryID is not null && ItemCategoryID != Guid.Empty,
                         x => x.Item.CategoryID == ItemCategoryID)
                .WhereIf(!string.IsNullOrEmpty(Search),
                         x => x.Item.Name.Contains(Search) ||
                              x.Item.No.ToString().Contains(Search))
                .WhereIf(WarehouseID is not null && WarehouseID != Guid.Empty,
                         x => x.Stock.WarehouseID == WarehouseID)
                .WhereIf(OperationNo != null,
                         x => x.Stock.OperatingNO == OperationNo);

            // One result row per item: stock rows for the same item across warehouses or operation
            // numbers are summed, e.g. quantities 5 and 7 give 12.
            var data = await query3
                 .GroupBy(x => new
                 {
                     ID = x.Item.ID,
                     Name = x.Item.Name,
                     No = x.Item.No,
                     CategoryID = x.Item.CategoryID,
                     CategoryName = x.Category.Name
                 })
                 .Select(g => new
                 {
                     ItemID = g.Key.ID,
                     ItemName = g.Key.Name,
                     ItemNo = g.Key.No,
                     ItemCategoryID = g.Key.CategoryID,
                     CategoryName = g.Key.CategoryName,
                     StockQuantity = g.Sum(x => x.Stock.Quantity),
                     StockCount = g.Sum(x => x.Stock.Count)
                 })
                .ToListAsync();



            // Items with a null ItemID are keyed under Guid.Empty, and duplicate keys make
            // ToDictionaryAsync throw.
            var prices = await GetAveragePriceItem().ToDictionaryAsync(p => p.ItemID ?? Guid.Empty, p => p.LastPrice);
            // An item with no price entry gets a price of 0.
            var list = data.Select(x => new ItemStockListDTO()
            {
                ItemID = x.ItemID,
                ItemName = x.ItemName,
                ItemNo = x.ItemNo,
                StockQuantity = x.StockQuantity,
                StockCount = x.StockCount,
                ItemCategoryID = x.ItemCategoryID,
                CategoryName = x.CategoryName,
                Price = prices.TryGetValue(x.ItemID, out var price) ? (decimal)price : 0
            }).ToList();

            foreach (var item in list)
            {
                // Rounds to two decimals with Math.Round's default to-even midpoint rule, e.g.
                // 12.5 × 3.333 = 41.6625 becomes 41.66.
                item.TotalAmount = Math.Round(item.TotalQuantity * item.Price, 2);
            }

            ItemStockReportDTO model = new()
            {

            };

            // Zero and negative quantities are excluded here, so they also do not count toward the
            // category totals below.
            model.Data = list
                .Where(x => x.TotalQuantity > 0)
                .OrderBy(x => x.No)
                .ToList();

            // Groups by both ID and name, so one category ID with differing names would form
            // separate groups.
            var grouping = model.Data.GroupBy(
            x => new
            {
                x.ItemCategoryID,
                x.CategoryName,
            });

            // Group totals come from the already rounded item amounts, so they can differ slightly
            // from rounding the summed raw products.
            model.Grouping = grouping.Select(x => new ItemStockGropingDTO()
            {
                ItemCategoryID = x.Key.ItemCategoryID,
                CategoryName = x.Key.CategoryName,
                TotalQuantity = x.Sum(y => y.TotalQuantity),
                TotalCount = x.Sum(y => y.TotalCount),
                TotalAmount = x.Sum(y => y.TotalAmount)

            }).ToList();


            foreach (var item in model.Grouping)
            {
                // This runs one synchronous database query per group rather than one query for all
                // groups.
                var type = _context.ItemCategory.Where(c => c.ID == item.ItemCategoryID).Select(c => c.Type).FirstOrDefault();
                // A type not matched by any case leaves TypeName unset.
                switch (type)
                {
                    case ItemType.RowMaterial:
                        item.TypeName = "مواد خام";
                        break;
                    case ItemType.packaging:
                        item.TypeName = "مواد تعبئة";
                        break;
                    case ItemType.finalProduct:
                        item.TypeName = "مواد جاهزه";
                        break;
                    case ItemType.scrap:
                        item.TypeName = "هالك";
                        break;
                }
            }

            // Groups with no TypeName sort first under the default string ordering.
            model.Grouping = model.Grouping.OrderBy(x => x.TypeName).ThenBy(x => x.CategoryName).ToList();


            return model;

        }



    }
}
