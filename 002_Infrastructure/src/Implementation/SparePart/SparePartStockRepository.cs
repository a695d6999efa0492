/*
 * Reports and reconciles spare part stock: per-part stock totals and values, parts at or below
 * their minimum order, expiry by production date, and whether requested exit quantities are
 * available. Most stock lookups choose between the plain and the FIFO stock table by reading the
 * FIFO setting on each call, while the item stock list reads only the plain table. The
 * minimum-order and reconciliation paths rebuild stock from non-deleted entry and exit note lines
 * grouped by part, production date and warehouse. GetStock is the shared lookup for one part,
 * warehouse and date, and callers treat its null as a missing item. StockSettlement runs
 * CheckStock and inserts or corrects stock rows from its results.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using DomainServices.Interface.General;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.SparePart
{
    /// <summary>
    /// Inherits the database context and the add, get and update helpers from RepositoryBase;
    /// settlement uses those helpers to write stock rows.
    /// </summary>
    public class SparePartStockRepository : RepositoryBase<SparePartStock>, ISparePartStockRepository
    {
        /// <summary>
        /// Supplies the average price list used to price every report row.
        /// </summary>
        private readonly ISparePartRepository _repository;
        /// <summary>
        /// Supplies the FIFO flag that decides which stock table is read.
        /// </summary>
        private readonly ISettingRepository _SettingRepository;

        public SparePartStockRepository(
            AppDbContext context,
            ISparePartRepository repository,
            ISettingRepository SettingRepository) : base(context)
        {
            _repository = repository;
            _SettingRepository = SettingRepository;
        }


        /// <summary>
        /// Returns one result per input line, in input order, with no summing: two lines for the
        /// same part and date are each checked against the full stock. Example: stock 5 with lines
        /// of 3 and 4 gives Ok for both.
        /// </summary>
        public async Task<List<CheckExitEntryResult>> CheckInputForExitEntry(Guid WarehouseID, List<CheckExitEntryInput> input)
        {
            List<CheckExitEntryResult> Result = [];

            foreach (var item in input)
            {
                // Each iteration runs its own settings lookup and stock query.
                var count = await GetStock(item.SparePartID, WarehouseID, item.ProductionDate);

                // Null means no stock row exists for this part, warehouse and date, which is
                // reported apart from a row holding zero.
                if (count is null)
                {
                    Result.Add(new CheckExitEntryResult { Result = global::DomainServices.Dto.SparePart.Result.NotExsit });
                    continue;
                }

                // count is non-null here. Example: stock 2 against a request of 3 gives CountLess,
                // and stock 3 gives Ok.
                if (!(count >= item.Count))
                {
                    Result.Add(new CheckExitEntryResult { Result = global::DomainServices.Dto.SparePart.Result.CountLess });
                    continue;
                }

                Result.Add(new CheckExitEntryResult { Result = global::DomainServices.Dto.SparePart.Result.Ok });
            }

            return Result;
        }

        /// <summary>
        /// Builds one row per part with its total stock in the given warehouse, its price and its
        /// value, then keeps rows matching the status, which is compared against DataStatusFilter
        /// values cast to int.
        /// </summary>
        public async Task<List<SpartPartStockListDTO>> GetSparePartItemStock(Guid WarehouseID, Guid? SparePartCategoryID, string Search, int status)
        {
            // The left join keeps parts with no stock row, pairing them with a null stock; a part
            // with several stock rows, in any warehouse, yields one row each. The inner join on
            // category drops parts whose CategoryID has no category row.
            var partStocksQuery = _context.SpareParts
                .AsNoTracking()
                .GroupJoin(
                    _context.SparePartStock.AsNoTracking(),
                    part => part.ID,
                    stock => stock.SparePartID,
                    (part, stocks) => new
                    {
                        part,
                        stocks = stocks.DefaultIfEmpty()
                    })

                 .SelectMany(
                    x => x.stocks,
                    (x, stock) => new
                    {
                        part = x.part,
                        stock = stock
                    })

                        .Join(
                    _context.SparePartCategory.Include(x=>x.Parent).AsNoTracking(),
                    partStock => partStock.part.CategoryID,
                    category => category.ID,
                    (partStock, category) => new
                    {
                        part = partStock.part,
                        stock = partStock.stock,
                        category = category
                    }
                );
            

            // Null or Guid.Empty means no category filter; a set value matches only that exact
            // category, not its child categories.
            if (SparePartCategoryID != null && SparePartCategoryID != Guid.Empty)
                partStocksQuery = partStocksQuery.Where(x => x.part.CategoryID == SparePartCategoryID);

            // An empty Search skips the filter; otherwise a part matches when the text occurs in
            // its name or in the string form of its number.
            if (Search != string.Empty)
                partStocksQuery = partStocksQuery.Where(x => x.part.Name.Contains(Search) || x.part.No.ToString().Contains(Search));

            // Every matching part-stock pair is loaded before the warehouse is applied.
            var partStocks = await partStocksQuery.ToListAsync();

            // The whole price list is loaded once and searched per part by SparePartID, taking the
            // first match.
            var Prices = await _repository.GetAveragePriceSparePart().ToListAsync();

            // Filtering by warehouse happens in memory after loading. Stock rows from other
            // warehouses count as no stock, so zero-stock parts still appear with a total of 0.
            var partsWithPrice = partStocks
                .Select(x => new { x.part, stock = x.stock != null && x.stock.WarehouseID == WarehouseID ? x.stock : null, x.category })
                .GroupBy(x => new
                {
                    ID = x.part.ID,
                    CategoryName = x.category.Parent?.Name + (x.category.Parent != null ? " - " : "") + x.category.Name,
                    No = x.part.No,
                    Name = x.part.Name
                })
                .Select(x =>
                {
                    var Item = new SpartPartStockListDTO
                    {
                        SparePartID = x.Key.ID,
                        No = x.Key.No,
                        PartName = x.Key.Name,
                        CategoryName = x.Key.CategoryName
                    };

                    // Rows set to null for another warehouse add 0. Example: rows of 4 and -1 in
                    // this warehouse and 7 in another give 3.
                    Item.TotalCount = x.Sum(v => v.stock != null ? v.stock.Count : 0);

                    var price = Prices.FirstOrDefault(p => p.SparePartID == x.Key.ID)?.LastPrice;

                    // A part with no price entry gets 0.
                    Item.Price = Math.Round(price ?? 0, 2);

                    var stock = x.Sum(v => v.stock != null ? v.stock.Count : 0);

                    price = Prices.FirstOrDefault(p => p.SparePartID == x.Key.ID)?.LastPrice;

                    // Value is total count times price, rounded to two decimals. Example: 3 × 12.5
                    // gives 37.5. No price entry gives 0.
                    Item.TotalAmount = Math.Round((price != null? stock * price: null) ?? 0, 2);

                    return Item;
                })
                .Where(x =>
                {
                    // The All status keeps every part, including those with zero stock.
                    if (status == (int)DataStatusFilter.All) return true;

                    // Credit keeps positive totals, Deficit negative, Zero exactly zero; any other
                    // status value gives an empty list. Example: totals 3, -2 and 0 under Deficit
                    // leave only -2.
                    return status switch
                    {
                        (int)DataStatusFilter.Credit => x.TotalCount > 0,
                        (int)DataStatusFilter.Deficit => x.TotalCount < 0,
                        (int)DataStatusFilter.Zero => x.TotalCount == 0,
                        _ => false
                    };
                })
                .OrderBy(x => x.No)
                .ToList();

            return partsWithPrice;
        }

        /// <summary>
        /// Returns the given category ID followed by its descendants, depth first, running one
        /// query per category visited, awaited one after another. A category with no children
        /// returns a one-item list.
        /// </summary>
        public async Task<List<Guid>> GetAllDescendants(Guid parentId)
        {
            var children = await _context.SparePartCategory
                .Where(c => c.ParentID == parentId)
                .Select(x => x.ID)
                .ToListAsync();

            var allDescendants = new List<Guid> { parentId };

            foreach (var child in children)
            {
                allDescendants.Add(child);
                // The recursive result starts with the child itself, so IDs repeat. Example: A
                // with children B and C, and B with child D, gives A, B, B, D, D, C, C. Callers
                // only test membership with Contains.
                var grandChildren = await GetAllDescendants(child);
                allDescendants.AddRange(grandChildren);
            }

            return allDescendants;
        }

        /// <summary>
        /// Reports parts whose stock, summed over every matching warehouse and production date, is
        /// at or below their MinimumOrder.
        /// </summary>
        public async Task<List<SparePartAtMinimumDTO>> SparePartAtMinimum(SparePartAtMinimumFilter Filter)
        {
            // Exit sums per part, date and warehouse stay an unexecuted query and are composed
            // into the entry query below as a correlated subquery.
            var exitCounts = _context.ExitNoteLines
              .AsNoTracking()
              .Where(e => !e.IsDeleted)
              .GroupBy(e => new
              {
                  e.SparePartID,
                  e.ProductionDate,
                  e.Header.WarehouseID
              })
              .Select(e => new
              {
                  SparePartID = e.Key.SparePartID,
                  ProductionDate = e.Key.ProductionDate,
                  WarehouseID = e.Key.WarehouseID,
                  ExitCount = e.Sum(x => x.Count)
              }).AsQueryable();


            // Entries are grouped on the same part, date and warehouse key as exits, so each row
            // carries its exit sum once. The later per-part Sum adds those rows together.
            var entryCounts = _context.EntryNoteLines
            .AsNoTracking()
            .Where(e => !e.IsDeleted)
            .GroupBy(e => new
            {
                e.SparePartID,
                e.ProductionDate,
                e.Header.WarehouseID,
                e.SparePart.No,
                SparePartName = e.SparePart.Name
            })
            .Select(e => new
            {
                SparePartID = e.Key.SparePartID,
                ProductionDate = e.Key.ProductionDate,
                WarehouseID = e.Key.WarehouseID,
                EntryCount = e.Sum(x => x.Count),
                ExitCount = exitCounts.Where(ec => ec.SparePartID == e.Key.SparePartID &&
                                                    ec.ProductionDate == e.Key.ProductionDate &&
                                                    ec.WarehouseID == e.Key.WarehouseID).Sum(e => e.ExitCount)
            }).AsQueryable();

            // Stays empty when no category is given; the category WhereIf is then skipped, so the
            // empty list is never tested.
            var categoryListIDs = new List<Guid>();
            if (Filter.CategoryID != Guid.Empty)
                categoryListIDs = await GetAllDescendants(Filter.CategoryID);  

            // Prices and vendors are loaded in full before the main query and matched per part in
            // memory.
            var prices = await _repository.GetAveragePriceSparePart().ToListAsync();

            var vendors = await GetVondorName();

            // The non-null test on both sums removes the rows the left join made for parts with no
            // entry lines, so only parts with entries reach the report. StockCount per row is
            // entries minus exits for one part, date and warehouse.
            var partStocksQuery = await _context.SpareParts
                .AsNoTracking()
                .GroupJoin(
                    entryCounts,
                   part => part.ID,
                   stock => stock.SparePartID,
                   (part, stocks) => new
                   {
                       part,
                       stocks = stocks.DefaultIfEmpty()
                   })

                .SelectMany(
                   x => x.stocks,
                   (x, stock) => new
                   {
                       part = x.part,
                       stock = stock
                   })

                .Join(
                    _context.SparePartCategory.AsNoTracking(),
                    partStock => partStock.part.CategoryID,
                    category => category.ID,
                    (partStock, category) => new
                    {
                        part = partStock.part,
                        stock = partStock.stock,
                        category = category
                    })
                    .WhereIf(Filter.CategoryID != Guid.Empty,x=> categoryListIDs.Contains(x.category.ID))
                    .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.stock.WarehouseID == Filter.WarehouseID)
                    .Where(x => x.stock.ExitCount != null && x.stock.EntryCount != null)
                    .Select(x => new
                    {
                        x.part.ID,
                        x.part.No,
                        x.part.Name,
                        CategoryName = x.category.Parent != null ?
                                       x.category.Parent.Name + " - " + x.category.Name : x.category.Name,

                        x.part.MinimumOrder,
                        x.stock.ProductionDate,
                        x.stock.WarehouseID,
                        StockCount = (decimal?)(x.stock.EntryCount - x.stock.ExitCount)
                    }).ToListAsync();


            // Rows are merged per part across warehouses and dates, then kept only if MinimumOrder
            // is not 0 and the total is at or below it. Example: MinimumOrder 5, entries 10, exits
            // 6 gives 4, which is kept; a total of 6 is dropped.
            var result =partStocksQuery.GroupBy(x => new
            {
                ID = x.ID,
                No = x.No,
                Name = x.Name,
                CategoryName = x.CategoryName,
                MinimumOrder = x.MinimumOrder
            })
                .Select(g =>
                {
                    var Item = new SparePartAtMinimumDTO
                    {
                        SparePartID = g.Key.ID,
                        No = g.Key.No,
                        PartName = g.Key.Name,
                        CategoryName = g.Key.CategoryName
                    };

                    // A null StockCount adds 0.
                    Item.TotalCount = g.Sum(v => v.StockCount ?? 0);
                    Item.MinimumOrder = g.Key.MinimumOrder;

                    // Missing price becomes 0, rounded to two decimals like the item stock list.
                    var price = prices.FirstOrDefault(p=>p.SparePartID == g.Key.ID)?.LastPrice;
                    Item.Price = Math.Round(price ?? 0,2);

                    // The vendor shown is the one on the latest entry note for the part.
                    Item.VendorName = vendors.FirstOrDefault(v => v.SparePartID == g.Key.ID)?.VendorName;


                    return Item;
                }).Where(x => x.MinimumOrder != 0 && x.TotalCount <= x.MinimumOrder)
                .OrderBy(x => x.No)
                .ToList();

            return result;
        }

        /// <summary>
        /// Returns, per part, the vendor of its most recent non-deleted entry note, ordered by
        /// header date.
        /// </summary>
        private async Task<List<SparePartVendorDTO>?>  GetVondorName()
        {
            try
            {
                var list = await _context.EntryNoteLines
                  .AsNoTracking()
                  .Where(x => !x.IsDeleted)
                  .OrderByDescending(x => x.Header.Date)
                  .GroupBy(x => x.SparePartID)
                  .Select(group => new SparePartVendorDTO
                  {
                      SparePartID = group.Key,
                      VendorName = group.First().Header.Vendor.Name
                  })
                  .ToListAsync();

                return list;
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged, keeping its original stack trace.
                throw;
            }
            
        }

        /// <summary>
        /// Lists dated stock rows with their expiry date, remaining time and expired flag,
        /// optionally filtered by category tree, warehouse and expired state.
        /// </summary>
        public async Task<List<ExpireDateReportDTO>> GetExpireDateReport(ExpireDateFilter Filter)
        {
               // Both branches project the same members, with the same names, types and order, so
               // C# gives them one anonymous type and the conditional compiles. Adding a member to
               // one branch requires adding it to the other.
               var stockQuery = !await _SettingRepository.UseFifoInSparePart()? 
                _context.SparePartStock
              .Select(s => new
              {
                  s.SparePartID,
                  s.WarehouseID,
                  s.Count,
                  s.ProductionDate
              }).AsQueryable():
                 _context.SparePartStockFifo
                  .Select(s => new
                  {
                      s.SparePartID,
                      s.WarehouseID,
                      s.Count,
                      s.ProductionDate
                  }).AsQueryable();

            var categoryListIDs = new List<Guid>();
            // Category filtering covers the chosen category and all of its descendants.
            if (Filter.CategoryID != Guid.Empty) categoryListIDs = await GetAllDescendants(Filter.CategoryID); 

            // After the left join, the filter on a non-null ProductionDate and a non-zero Count
            // drops parts with no stock row, undated rows and empty rows, so each result row is
            // one dated, non-empty stock row.
            var query = _context.SpareParts
                     .GroupJoin(
                         stockQuery,
                         part => part.ID,
                         stock => stock.SparePartID,
                         (part, stocks) => new
                         {
                             part,
                             stocks = stocks.DefaultIfEmpty()
                         }
                     )
                     .SelectMany(
                         x => x.stocks,
                         (x, stock) => new
                         {
                             part = x.part,
                             stock = stock
                         }
                     )
                     .Join(
                         _context.SparePartCategory
                             .Include(x => x.Parent),
                         partStock => partStock.part.CategoryID,
                         category => category.ID,
                         (partStock, category) => new { partStock.part, partStock.stock, category }
                     )
                     .WhereIf(Filter.CategoryID != Guid.Empty, x => categoryListIDs.Contains(x.category.ID))
                     .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.stock.WarehouseID == Filter.WarehouseID)
                     .Where(x => x.stock.ProductionDate != null && x.stock.Count != 0)
                     .Select(x => new
                         {
                             x.part.ID,
                             x.part.No,
                             x.part.Name,
                             CategoryName = x.category.Parent.Name + (x.category.Parent != null ? " - " : "") + x.category.Name,

                             x.part.ShelfLifeMonths,
                             x.stock.ProductionDate,
                             x.stock.Count
                         }


                     );

            // Expiry is worked out in memory after loading, because it depends on the current
            // local time.
            var result = await query.ToListAsync();

            // A null ExpireStatusFilter keeps every row; true keeps only expired rows and false
            // only unexpired ones. Rows are ordered by part number, then by oldest production date
            // first.
            return   result.Select(x =>
                       {
                           var item = new ExpireDateReportDTO
                           {
                               ID = x.ID,
                               No = x.No,
                               Name = x.Name,
                               CategoryName = x.CategoryName,
                               ShelfLifeMonths = x.ShelfLifeMonths,
                               ProductionDate = x.ProductionDate,
                               Count = x.Count
                           };

                           item.RemainDate = x.ProductionDate == null ? "":GetRemainDate(x.ProductionDate.Value, x.ShelfLifeMonths);
                           // Expiry is the production date plus the shelf life in months. Example:
                           // 24 months of shelf life gives an expiry two years after production.
                           item.ExpireDate = x.ProductionDate!.Value.AddMonths(x.ShelfLifeMonths);
                           // A row counts as expired from the exact expiry moment onward, measured
                           // on the local clock.
                           item.IsExpired = DateTime.Now >= x.ProductionDate!.Value.AddMonths(x.ShelfLifeMonths);

                           return item;
                       })
             .WhereIf(Filter.ExpireStatusFilter != null,x=>x.IsExpired == Filter.ExpireStatusFilter)
               .OrderBy(x => x.No)
               .ThenBy(x=>x.ProductionDate)
               .ToList();  

        }

        /// <summary>
        /// Formats the time left as days under 30, as 30-day months under 365, and as 365-day years
        /// with one decimal after that; past expiry it returns a fixed expired label. Examples:
        /// 10.4 days gives "10", 100 days gives 100 / 30 = "3" months, 500 days gives 500 / 365 =
        /// "1.4" years.
        /// </summary>
        private string GetRemainDate(DateTime productionDate, int ShelfLifeMonths)
        {
            var expireDate = productionDate.AddMonths(ShelfLifeMonths);
            var diff = expireDate - DateTime.Now;

            if (diff.TotalDays < 0) return "منتهي الصلاحية";
            if (diff.TotalDays < 30) return $"{diff.TotalDays:F0} يوم";
            if (diff.TotalDays < 365) return $"{diff.TotalDays / 30:F0} أشهر";
            return $"{diff.TotalDays / 365:F1} سنة";
        }

        /// <summary>
        /// Sums stock for the part over every warehouse and production date, in whichever table the
        /// FIFO setting selects.
        /// </summary>
        public async Task<decimal> GetStockCount(Guid SparePartID)
        {
            if (! await _SettingRepository.UseFifoInSparePart())
            {
                var count = await _context.SparePartStock.Where(x => x.SparePartID == SparePartID)
                                      .SumAsync(x => x.Count);
                return count;
            }
            else
            {
                var count = await _context.SparePartStockFifo.Where(x => x.SparePartID == SparePartID)
                              .SumAsync(x => x.Count);
                return count;
            }

        }

        /// <summary>
        /// Sums every stock row matching part, warehouse and production date. The table read
        /// depends on the FIFO setting, so callers never need to know which one is active.
        /// ProductionDate is compared with ==, so a null date matches only rows whose date is also
        /// null. The sum runs synchronously on the query; with no matching row the result is null.
        /// </summary>
        public async Task<decimal?> GetStock(Guid SparePartID, Guid WarehouseID, DateTime? ProductionDate)
        { 


            if (!await _SettingRepository.UseFifoInSparePart())
            {
                // The filter fixes the warehouse, so GroupBy yields at most one group. With no
                // matching row there is no group, and FirstOrDefault on the nullable cast returns
                // null rather than 0.
                var count = _context.SparePartStock
                    .Where(x => x.SparePartID == SparePartID && 
                    x.ProductionDate == ProductionDate && 
                    x.WarehouseID == WarehouseID)
                    .GroupBy(x => x.WarehouseID).Select(g => (decimal?)g.Sum(x => x.Count)).FirstOrDefault();
 
                 return count;

            }
            else
            {
                var count = _context.SparePartStockFifo.Where(x => x.SparePartID == SparePartID && 
                x.ProductionDate == ProductionDate && 
                x.WarehouseID == WarehouseID)
                    .GroupBy(x => x.WarehouseID).Select(g => (decimal?)g.Sum(x => x.Count)).FirstOrDefault();

                return count;
            }
        }

        /// <summary>
        /// Rebuilds stock for each part, date and warehouse from entry minus exit lines and
        /// compares it with GetStock. Only keys that have entry lines are checked; stock rows with
        /// no entry lines are never visited.
        /// </summary>
        public async Task<List<CheckStockResaultDTo>> CheckStock()
        {
            {
                var exitCounts = _context.ExitNoteLines
                 .AsNoTracking()
                 .Where(e => !e.IsDeleted)
                 .GroupBy(e => new
                 {
                     e.SparePartID,
                     e.ProductionDate,
                     e.Header.WarehouseID
                 })
                 .Select(e => new
                 {
                     SparePartID = e.Key.SparePartID,
                     ProductionDate = e.Key.ProductionDate,
                     WarehouseID = e.Key.WarehouseID,
                     ExitCount = e.Sum(x => x.Count)
                 }).AsQueryable();


                // Exit sums are keyed like the entry groups, so at most one exit group matches and
                // FirstOrDefault takes its sum.
                var entryCounts = await _context.EntryNoteLines
                .AsNoTracking()
                .Where(e => !e.IsDeleted)
                .GroupBy(e =>new
                {
                    e.SparePartID,
                    e.ProductionDate,
                    e.Header.WarehouseID,
                    SparePart = e.SparePart.No + " - " + e.SparePart.Name
                })
                .Select(e => new
                {
                    SparePartID = e.Key.SparePartID,
                    SparePart = e.Key.SparePart,
                    ProductionDate = e.Key.ProductionDate,
                    WarehouseID = e.Key.WarehouseID,
                    EntryCount = e.Sum(x => x.Count),
                    ExitCount = exitCounts.Where(ec => ec.SparePartID == e.Key.SparePartID &&
                                                        ec.ProductionDate == e.Key.ProductionDate &&
                                                        ec.WarehouseID == e.Key.WarehouseID)
                                          .Select(ec => ec.ExitCount)
                                          .FirstOrDefault()
                }).ToListAsync();


                var result = new List<CheckStockResaultDTo>();

                foreach (var item in entryCounts)
                {
                    // One settings lookup and one stock query run per entry group.
                    var stockCount = await GetStock(item.SparePartID, item.WarehouseID, item.ProductionDate);

                    // A null stock also fails the later comparison, because a lifted != between
                    // null and a value is true, so that key gets both a NotFound and a
                    // CountNotEqual result.
                    if(stockCount is null)
                    {
                        result.Add(new CheckStockResaultDTo
                        {
                            SparePartID = item.SparePartID,
                            SparePartName = item.SparePart,
                            ProductionDate = item.ProductionDate,
                            WarehouseID = item.WarehouseID,
                            EntryCount = item.EntryCount,
                            ExitCount = item.ExitCount,
                            StockCount = stockCount,
                            Note = "NotFound"
                        });
                    }

                    // Example: entries 10 and exits 4 expect 6; a stock of 5 gives CountNotEqual.
                    if(stockCount != item.EntryCount - item.ExitCount)
                    {
                        result.Add(new CheckStockResaultDTo
                        {
                            SparePartID = item.SparePartID,
                            SparePartName = item.SparePart,
                            ProductionDate = item.ProductionDate,
                            WarehouseID = item.WarehouseID,
                            EntryCount = item.EntryCount,
                            ExitCount = item.ExitCount,
                            StockCount = stockCount,
                            Note = "CountNotEqual"
                        });
                    }
                  

                }

                return result;

               };
        }

        /// <summary>
        /// Acts on each CheckStock result by its Note; results with any other Note are ignored.
        /// </summary>
        public async Task StockSettlement()
        {
            var checkStock = await CheckStock();

            foreach (var item in checkStock)
            {
                switch (item.Note)
                {
                    case "NotFound":

                        // The new row takes the recomputed count. Example: entries 10 and exits 4
                        // give 6.
                        var sparePartStock = new SparePartStock
                        {
                            SparePartID = item.SparePartID,
                            WarehouseID = item.WarehouseID,
                            ProductionDate = item.ProductionDate,
                            Count = item.EntryCount - item.ExitCount
                        };
                        await AddAsync(sparePartStock);
                        break;
                    case "CountNotEqual":

                        // ProductionDate is compared with ==, so a null date finds only a row
                        // whose date is also null.
                        var sparePartStockToUpdate = await GetAsync(x=> x.SparePartID == item.SparePartID
                        && x.WarehouseID == item.WarehouseID && x.ProductionDate == item.ProductionDate);

                        // When no row matches, nothing is written for that result.
                        if(sparePartStockToUpdate !=null)
                        {
                            sparePartStockToUpdate.Count = item.EntryCount - item.ExitCount;
                            await UpdateAsync(sparePartStockToUpdate);
                        }
                       
                        break;
                }
            };
        }

        /// <summary>
        /// Checks whether an exit invoice can be saved. ID is the invoice header; when it is not
        /// Guid.Empty, the quantities already saved on that invoice are loaded. They were taken
        /// from stock when the invoice was first saved, so an edit only needs the difference to be
        /// available. Example: 10 saved, 12 requested, 3 in stock: 12 - 10 = 2, and 2 &lt;= 3
        /// passes.
        /// </summary>
        /// <summary>
        /// Requested lines summed per part and production date, so lines of one part are checked
        /// against stock together.
        /// </summary>
        public static IEnumerable<CheckExitEntryInput> SumByPartAndDate(IEnumerable<CheckExitEntryInput> input) => input
                .GroupBy(x => new { x.SparePartID, x.ProductionDate })
                .Select(g => new CheckExitEntryInput
                {
                    SparePartID = g.Key.SparePartID,
                    ProductionDate = g.Key.ProductionDate,
                    Count = g.Sum(x => x.Count),
                });
        /// <summary>
        /// T is the invoice line type whose saved quantities are subtracted; it must be mapped in
        /// the context so Set&lt;T&gt;() can query it.
        /// </summary>
        public async Task<CheckStockForExitEntry> CheckStockForExitInvoices<T>(Guid ID, Guid WarehouseID, 
            List<CheckExitEntryInput> input) where T : SP_InvoiceLineBase
        {
            // Stays empty for a new invoice, so every requested quantity is checked in full.
            List<CheckExitEntryInput> Quantities = [];

            if(ID != Guid.Empty)
            {
                // Saved lines are summed on the same part and date key as the request, so the
                // lookup below finds one matching entry.
                var QuantitiesResult = await _context.Set<T>()
                                             .Where(x => x.HeaderID == ID)
                                             .GroupBy(x => new
                                             {
                                                 SparePartID = x.SparePartID,
                                                 ProductionDate = x.ProductionDate
                                             })
                                             .Select(x => new CheckExitEntryInput
                                             {
                                                 SparePartID = x.Key.SparePartID,
                                                 ProductionDate = x.Key.ProductionDate,
                                                 Count = x.Sum(x => x.Count)
                                             })
                                             .ToListAsync();

                Quantities = QuantitiesResult;
            }


            // Names are gathered into two separate lists, one for parts with no stock row and one
            // for parts short on quantity; Result counts the failed lines.
            var itemsNotExist = "";
            var itemsLessQuantity = "";
            var DocumentMessage = "";
            int Result = 0;
            // Requested lines for the same part and date are checked once with their summed count.
            foreach (var item in SumByPartAndDate(input))
            {
                var count = await GetStock(item.SparePartID, WarehouseID, item.ProductionDate);
               
                // A part and date not on the saved invoice gives 0, so its full amount is
                // required.
                var quantityValue  = Quantities.FirstOrDefault(x =>
                          x.SparePartID == item.SparePartID &&
                          x.ProductionDate == item.ProductionDate)?.Count ?? 0;

                // A missing stock row is reported as missing whatever quantity the saved invoice
                // holds.
                if (count is null)
                {
                    // The part name is looked up with a synchronous query per failed line; an
                    // unknown part adds an empty name line.
                    var SparePartName = _context.SpareParts.FirstOrDefault(x => x.ID == item.SparePartID);

                    itemsNotExist = itemsNotExist + (SparePartName?.FullName ?? "") + Environment.NewLine;
                    Result++;
                    continue;
                }

                // Example: 8 requested with 10 saved needs 8 - 10 = -2, so it passes whenever
                // stock is at least -2.
                if (!(count >= item.Count - quantityValue ))
                {
                    var SparePartName = _context.SpareParts.FirstOrDefault(x => x.ID == item.SparePartID);
                    itemsLessQuantity = itemsLessQuantity + (SparePartName?.FullName ?? "") + Environment.NewLine;
                    Result++;
                    continue;
                }


            }


            // The message lists the missing parts first, then the short parts, each block under
            // its own header and only when it has names.
            if (Result > 0)
            {
                if (itemsNotExist != "")
                {
                    DocumentMessage = "تاكد من وجود الكمية في المخزن و من التاريخ المدخل للمواد :" + Environment.NewLine
                        + itemsNotExist
                        + Environment.NewLine;
                }

                if (itemsLessQuantity != "")
                {
                    DocumentMessage = DocumentMessage + "الكمية الموجودة في المخزن غير كافية للمواد :" + Environment.NewLine + itemsLessQuantity;
                } 
            }
           
 
                // Result is true only when no line failed, and in that case Message is empty.
                return new CheckStockForExitEntry()
                {
                    Message = DocumentMessage,
                    Result = Result == 0
                };
           
        }
    }
}
