using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Interface.Spinning;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Infrastructure.Implementation
{
    public partial class ItemStockRepository : RepositoryBase<ItemStock>, IItemStockRepository
    {
        // The stock report of the interface is done by GetReport, over this product's tables.
        public Task<ItemStockReportDTO> GetItemStock(Guid? WarehouseID, Guid? ItemCategoryID, int status, string Search, long? OperationNo)
            => GetReport(ItemCategoryID, Search, WarehouseID, (int?)OperationNo, status);

        /// <summary>
        /// Opening, in, out and closing quantities per item over the filter's dates, built as
        /// GetItemStockDuringPeriodReport does, from the item movements of this product's
        /// invoices. status keeps rows as the stock list does: 0 positive, 1 negative, 2 zero,
        /// 3 all. The price is the average purchase price.
        /// </summary>
        public async Task<ItemStockDuringPeriodReportDTO> GetItemStockDuringPeriod(ItemStockDuringPeriodFilter filter)
        {
            DateTime fromDate = (filter.FromDate ?? DateTime.MinValue).Date;
            DateTime toDate = (filter.ToDate ?? DateTime.MaxValue.AddDays(-1)).Date.AddDays(1);
            if (fromDate >= toDate)
            {
                throw new Exception("FromDate must less than ToDate");
            }

            var stats = await ItemRepository.ItemMovements(_context)
                .Where(x => x.MovementDate < toDate)
                .WhereIf(filter.WarehouseID != null && filter.WarehouseID != Guid.Empty, x => x.WarehouseID == filter.WarehouseID)
                .WhereIf(filter.ItemCategoryID != null && filter.ItemCategoryID != Guid.Empty, x => x.CategoryID == filter.ItemCategoryID)
                .WhereIf(!string.IsNullOrEmpty(filter.Search), x => x.ItemName.Contains(filter.Search) || x.ItemNo.ToString().Contains(filter.Search))
                .GroupBy(x => new { x.ItemID, x.ItemNo, x.ItemName, x.CategoryID, x.CategoryName })
                .Select(g => new
                {
                    g.Key.ItemID, g.Key.ItemNo, g.Key.ItemName, g.Key.CategoryID, g.Key.CategoryName,
                    Opening = g.Where(x => x.MovementDate < fromDate).Sum(x => (x.EnterQuantity ?? 0) - (x.ExitQuantity ?? 0)),
                    In = g.Where(x => x.MovementDate >= fromDate).Sum(x => x.EnterQuantity ?? 0),
                    Out = g.Where(x => x.MovementDate >= fromDate).Sum(x => x.ExitQuantity ?? 0),
                    Count = g.Where(x => x.MovementDate >= fromDate).Sum(x => x.Count ?? 0)
                }).ToListAsync();

            var prices = await GetAveragePriceItem().ToDictionaryAsync(p => p.ItemID ?? Guid.Empty, p => p.LastPrice);
            var data = stats.Select(d =>
            {
                var price = Math.Round(prices.GetValueOrDefault(d.ItemID) ?? 0, 2);
                return new ItemStockDuringPeriodListDTO
                {
                    ItemID = d.ItemID,
                    No = d.ItemNo,
                    ItemName = d.ItemName ?? "",
                    ItemCategoryID = d.CategoryID,
                    CategoryName = d.CategoryName ?? "",
                    OpeningQuantity = Math.Round(d.Opening, 2),
                    PeriodIn = Math.Round(d.In, 2),
                    PeriodOut = Math.Round(d.Out, 2),
                    TotalQuantity = Math.Round(d.Opening + d.In - d.Out, 2),
                    TotalCount = d.Count,
                    Price = price,
                    TotalAmount = Math.Round((d.Opening + d.In - d.Out) * price, 2)
                };
            })
            .Where(x =>
                filter.status == 3 ||
                (filter.status == 0 && x.TotalQuantity > 0) ||
                (filter.status == 1 && x.TotalQuantity < 0) ||
                (filter.status == 2 && x.TotalQuantity == 0))
            .OrderBy(x => x.No)
            .ToList();

            var categoryTypes = await _context.ItemCategory.AsNoTracking().ToDictionaryAsync(x => x.ID, x => x.Type);
            var grouping = data
                .GroupBy(x => new { x.ItemCategoryID, x.CategoryName })
                .Select(g => new ItemStockDuringPeriodGroupingDTO
                {
                    ItemCategoryID = g.Key.ItemCategoryID,
                    CategoryName = g.Key.CategoryName,
                    OpeningQuantity = g.Sum(x => x.OpeningQuantity),
                    PeriodIn = g.Sum(x => x.PeriodIn),
                    PeriodOut = g.Sum(x => x.PeriodOut),
                    TotalQuantity = g.Sum(x => x.TotalQuantity),
                    TotalCount = g.Sum(x => x.TotalCount),
                    TotalAmount = g.Sum(x => x.TotalAmount),
                    TypeName = categoryTypes.TryGetValue(g.Key.ItemCategoryID ?? Guid.Empty, out var type) ? GetTypeName(type) : ""
                })
                .OrderBy(x => x.TypeName)
                .ThenBy(x => x.CategoryName)
                .ToList();

            return new ItemStockDuringPeriodReportDTO { Data = data, Grouping = grouping };
        }

        /// <summary>
        /// Gives a stock row the next adding card number: one past the highest number already
        /// given to the rows of that table. The table name and settings are those the caller
        /// numbers by.
        /// </summary>
        private Task GenerateAddingCardNumber(string tableName, ItemStock item, Setting setting)
        {
            var last = _context.ItemStock.Local.Max(x => x.AddingCardNumber) ?? 0;
            item.AddingCardNumber = last + 1;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Query access to any set of the context.
        /// </summary>
        private ContextEntity<T> GetEntityFromContext<T>() where T : class => new ContextEntity<T>(_context);

        private class ContextEntity<T> where T : class
        {
            private readonly AppDbContext _context;
            public ContextEntity(AppDbContext context) => _context = context;
            public IQueryable<T> Query() => _context.Set<T>().AsNoTracking();
        }

        /// <summary>
        /// Stock rows of the standard-item module that match the filter.
        /// </summary>
        private async Task<List<StandardItemStock>> GetFilteredList(Expression<Func<StandardItemStock, bool>> filter)
            => await _context.Set<StandardItemStock>().Where(filter).ToListAsync();

        /// <summary>
        /// One ready-material row: the grouped movement totals with the item's mixing ratio;
        /// Balance is in minus out.
        /// </summary>
        private static ReadyMaterialStock MapReadyMaterialStock(dynamic x, Dictionary<Guid, string> mixingRatiosLookup)
        {
            Guid itemId = x.ItemID;
            return new ReadyMaterialStock
            {
                ItemID = itemId,
                WarehouseID = x.WarehouseID,
                CategoryName = x.CategoryName,
                ItemNo = x.ItemNo,
                ItemName = x.ItemName,
                ThreadNumber = x.ThreadNumber,
                OperatingNO = x.OperatingNO,
                InQty = x.InQty,
                OutQty = x.OutQty,
                Balance = x.InQty - x.OutQty,
                Count = x.Count,
                MixingRatio = mixingRatiosLookup.TryGetValue(itemId, out var ratio) ? ratio : ""
            };
        }
    }
}
