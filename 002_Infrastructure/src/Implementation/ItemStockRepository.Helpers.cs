/*
 * Builds stock reports from item movement rows and holds the shared helpers of the stock
 * repository. The period report and the integrity check both read ItemRepository.ItemMovements,
 * filter it in the database, and then join item, category, warehouse or price data in memory. The
 * period report works out opening, in, out and closing quantities per item, with totals per
 * category. The integrity check sets registered ItemStock quantities against quantities netted
 * from movements. The smaller members number new stock rows from the context's tracked entries,
 * give untracked query access to any set, and map grouped ready-material rows.
 */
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
            // A missing FromDate becomes DateTime.MinValue, so no movement falls before it:
            // Opening is 0 and every movement counts toward the period.
            DateTime fromDate = (filter.FromDate ?? DateTime.MinValue).Date;
            // toDate is an exclusive bound at midnight after the ToDate day, so a ToDate at 14:00
            // on some day gives midnight of the next day. A missing ToDate uses the day before
            // MaxValue so that AddDays(1) cannot overflow.
            DateTime toDate = (filter.ToDate ?? DateTime.MaxValue.AddDays(-1)).Date.AddDays(1);
            // Equal From and To days pass this check, because toDate already lies one day later.
            if (fromDate >= toDate)
            {
                throw new Exception("FromDate must less than ToDate");
            }

            // Only movements before toDate are read. Those before fromDate feed Opening and the
            // rest feed In, Out and Count, with null quantities taken as 0. Empty Guid filters act
            // like null. Example: a 10 in and a 3 out before fromDate, then a 5 in and a 2 out in
            // the period, give Opening 7, In 5 and Out 2.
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

            // Prices are keyed by ItemID, and a null ID lands under Guid.Empty. ToDictionaryAsync
            // throws if two price rows share an item.
            var prices = await GetAveragePriceItem().ToDictionaryAsync(p => p.ItemID ?? Guid.Empty, p => p.LastPrice);
            var data = stats.Select(d =>
            {
                // An item with no price row, or with a null price, gets 0, so its TotalAmount is 0
                // too.
                var price = Math.Round(prices.GetValueOrDefault(d.ItemID) ?? 0, 2);
                // Each quantity is rounded after it is summed. TotalAmount multiplies the
                // unrounded closing quantity by the rounded price. Example: Opening 7, In 5 and
                // Out 2 at price 1.5 give TotalQuantity 10 and TotalAmount 15.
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

            // Every category's type is loaded once, so no group needs its own query to resolve its
            // TypeName.
            var categoryTypes = await _context.ItemCategory.AsNoTracking().ToDictionaryAsync(x => x.ID, x => x.Type);
            // Group totals sum the already rounded values of the rows that status kept. A category
            // ID that is null or has no loaded entry gets an empty TypeName.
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
        /// Compares the registered stock (ItemStock) with the stock worked out from the item
        /// movements of this product's invoices, per warehouse and item, and per operating number
        /// when GroupByLot is set (stock kept under 0 meets the movements of lines without a lot,
        /// under null). MatchStatus 1 keeps matching rows, 2 the differing ones, 0 all.
        /// </summary>
        public async Task<List<ItemStockIntegrityDTO>> GetItemStockIntegrityReport(ItemStockIntegrityFilter filter)
        {
            // If no lot has that ID, lotNo stays null and neither query below filters by lot.
            long? lotNo = filter.LotID == null ? null : await _context.Lot.Where(x => x.ID == filter.LotID).Select(x => (long?)x.No).FirstOrDefaultAsync();
            // When GroupByLot is off, every row falls under a null operating number, which gives
            // one total per warehouse and item.
            var physical = await _context.ItemStock.AsNoTracking()
                .WhereIf(filter.WarehouseID != null, x => x.WarehouseID == filter.WarehouseID)
                .WhereIf(lotNo != null, x => x.OperatingNO == lotNo)
                .GroupBy(x => new { x.WarehouseID, x.ItemID, OperatingNO = filter.GroupByLot && x.OperatingNO != 0 ? x.OperatingNO : null })
                .Select(g => new { g.Key.WarehouseID, g.Key.ItemID, g.Key.OperatingNO, Quantity = g.Sum(x => x.Quantity) })
                .ToListAsync();
            // Movement stock nets enters minus exits, with nulls as 0. It is keyed by the same
            // tuple shape as the registered side, so the two lists can be matched.
            var movement = await ItemRepository.ItemMovements(_context)
                .WhereIf(filter.WarehouseID != null, x => x.WarehouseID == filter.WarehouseID)
                .WhereIf(lotNo != null, x => x.LotNO == lotNo)
                .GroupBy(x => new { x.WarehouseID, x.ItemID, OperatingNO = filter.GroupByLot ? x.LotNO : null })
                .Select(g => new { g.Key.WarehouseID, g.Key.ItemID, g.Key.OperatingNO, Quantity = g.Sum(x => (x.EnterQuantity ?? 0) - (x.ExitQuantity ?? 0)) })
                .ToListAsync();

            // Items, with their categories, and warehouse names are loaded whole, so the loop
            // below looks them up in memory.
            var items = await _context.Item.AsNoTracking().Include(x => x.Category).ToDictionaryAsync(x => x.ID);
            var warehouses = await _context.Warehouse.AsNoTracking().ToDictionaryAsync(x => x.ID, x => x.Name);
            var rows = new List<ItemStockIntegrityDTO>();
            // Union removes duplicate keys, so a key present on both sides yields one row.
            foreach (var key in physical.Select(x => (x.WarehouseID, x.ItemID, x.OperatingNO)).Union(movement.Select(x => (x.WarehouseID, x.ItemID, x.OperatingNO))))
            {
                // A key whose item or warehouse is not found is dropped, whatever its quantities.
                if (!items.TryGetValue(key.ItemID, out var item) || !warehouses.TryGetValue(key.WarehouseID, out var warehouseName)) continue;
                // The category and search filters run here in memory, after the keys of both sides
                // are merged.
                if (filter.CategoryID != null && item.CategoryID != filter.CategoryID) continue;
                if (!string.IsNullOrEmpty(filter.Search) && !item.Name.Contains(filter.Search) && !item.No.ToString().Contains(filter.Search)) continue;
                // A key found on only one side counts as 0 on the other side.
                var physicalStock = physical.FirstOrDefault(x => (x.WarehouseID, x.ItemID, x.OperatingNO) == key)?.Quantity ?? 0;
                var movementStock = movement.FirstOrDefault(x => (x.WarehouseID, x.ItemID, x.OperatingNO) == key)?.Quantity ?? 0;
                var matches = physicalStock == movementStock;
                // MatchStatus 1 drops the differing rows and 2 drops the matching ones. Any other
                // value keeps both.
                if ((filter.MatchStatus == 1 && !matches) || (filter.MatchStatus == 2 && matches)) continue;
                // Example: physical 100 and movement 96 give Difference 4 and the first reason
                // string. Physical 96 and movement 100 give Difference -4 and the second one.
                rows.Add(new ItemStockIntegrityDTO
                {
                    ItemID = item.ID,
                    WarehouseID = key.WarehouseID,
                    WarehouseName = warehouseName,
                    ItemNo = item.No.ToString(),
                    ItemName = item.Name,
                    CategoryName = item.Category?.Name,
                    OperatingNO = key.OperatingNO,
                    PhysicalStock = physicalStock,
                    MovementStock = movementStock,
                    Difference = physicalStock - movementStock,
                    MatchStatus = matches ? "مطابق" : "غير مطابق",
                    SuspectedReason = matches ? "" : physicalStock > movementStock ? "رصيد مسجل بدون حركة" : "حركة لم تسجل في الرصيد"
                });
            }
            // Rows sort by item name, then warehouse name, then operating number. Null operating
            // numbers come first.
            return rows.OrderBy(x => x.ItemName).ThenBy(x => x.WarehouseName).ThenBy(x => x.OperatingNO).ToList();
        }

        /// <summary>
        /// Gives a stock row the next adding card number: one past the highest number among the
        /// stock rows this context holds (AddingCardNumber is no column of this product's
        /// ItemStock, so saved rows cannot be asked). The table name and settings go unused.
        /// </summary>
        private Task GenerateAddingCardNumber(string tableName, ItemStock item, Setting setting)
        {
            // Local holds only the entities this context tracks, so numbering starts at 1 when
            // none is tracked. Max over a nullable value yields null for an empty set, and ??
            // turns that null into 0.
            var last = _context.ItemStock.Local.Max(x => x.AddingCardNumber) ?? 0;
            item.AddingCardNumber = last + 1;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Query access to any set of the context.
        /// </summary>
        private ContextEntity<T> GetEntityFromContext<T>() where T : class => new ContextEntity<T>(_context);

        /// <summary>
        /// Wraps the context so that any set of type T can be queried without tracking. It holds no
        /// state beyond the context.
        /// </summary>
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
            // ItemID is bound to a typed Guid so that the dictionary lookup below is a static
            // call. A value that cannot convert to Guid throws here at run time.
            Guid itemId = x.ItemID;
            // The other members bind at run time, so a property missing on x throws a binder
            // exception. Example: InQty 50 and OutQty 20 give Balance 30.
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
