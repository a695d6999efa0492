/*
 * Builds read-only stock reports from the database context. The reports are a current stock list
 * with category totals, a period movement report grouped by category, a listing of outgoing stock
 * keys grouped by parent category, a comparison of stored stock against movement-derived stock, a
 * running history for one item, and a balance for finished and mixing materials. Each report
 * narrows the items it needs, aggregates quantities from stock or transaction views in SQL, and
 * finishes joining, pricing and grouping in memory. Two reports fetch last prices in one
 * stored-procedure call that takes the item IDs as JSON. The methods share only the context and
 * can be called in any order.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Interface.Spinning;
using Infrastructure.Implementation.SparePart;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation
{
    public partial class ItemStockRepository : RepositoryBase<ItemStock>, IItemStockRepository
    {

        /// <summary>
        /// Returns each matching active item with its summed stock quantity and count, priced at
        /// its last price, plus one total row per category. A null Search, ItemCategoryID,
        /// WarehouseID or OperationNo disables that filter. The status value picks rows by
        /// quantity: 0 keeps positive, 1 keeps negative, 2 keeps zero and 3 keeps all; any other
        /// value matches no branch and yields empty lists.
        /// </summary>
        public async Task<ItemStockReportDTO> GetListItemStocksReport(
            Guid? ItemCategoryID,
            string Search,
            Guid? WarehouseID,
            long? OperationNo,
            int status)
        {
            // Quantity and count are correlated subqueries over VItemStock, narrowed by warehouse
            // and operation number when given. The decimal? cast lets an item with no stock rows
            // sum to null, which becomes 0. OperationNo filters twice: the item must have a user
            // transaction with that number, and only stock rows with that number are summed.
            var items = await _context.Item.AsNoTracking()
             .Include(i => i.ItemCategory)
             .Where(c => c.IsActive == true
             && (Search == null
                 || c.Name.Contains(Search)
                 || c.ItemCategory.Name.Contains(Search)
                 || c.Comment.Contains(Search)
                 || c.Description.Contains(Search)
                 || c.No.ToString().Contains(Search)
                 || c.ThreadNumber.Contains(Search)
                 || c.Unit.Contains(Search)
                 )
             && (ItemCategoryID == null || c.ItemCategory.ID == ItemCategoryID)
             && (OperationNo == null || c.UserTransactions.Any(s => s.OperatingNO == OperationNo))
             )
            .Select(i => new
            {
                ItemID = i.ID,
                ItemNo = i.No,
                ItemName = i.Name,
                ItemCategoryID = i.ItemCategory.ID,
                CategoryName = i.ItemCategory.Name,
                StockQuantity = _context.VItemStock
                    .Where(v => v.ItemID == i.ID
                             && (WarehouseID == null || v.WarehouseID == WarehouseID)
                             && (OperationNo == null || v.OperatingNO == OperationNo))
                    .Sum(v => (decimal?)v.Quantity) ?? 0,
                StockCount = _context.VItemStock
                    .Where(v => v.ItemID == i.ID
                             && (WarehouseID == null || v.WarehouseID == WarehouseID)
                             && (OperationNo == null || v.OperatingNO == OperationNo))
                    .Sum(v => (decimal?)v.Count) ?? 0
            })
            .Where(i =>
                status == 3 ||
                (status == 0 && i.StockQuantity > 0) ||
                (status == 1 && i.StockQuantity < 0) ||
                (status == 2 && i.StockQuantity == 0))
            .ToListAsync();

            // The procedure takes one JSON parameter shaped as {"ItemIds":[...]}. Newtonsoft
            // writes each Guid as a quoted string, so two items give {"ItemIds":["id1","id2"]}.
            string idsArrayJson = JsonConvert.SerializeObject(items.Select(i => i.ItemID));
            string jsonParams = $"{{\"ItemIds\":{idsArrayJson}}}";
            // The JSON is passed as parameter {0} rather than spliced into the SQL text. The
            // result is keyed by ItemID, with a null ID mapped to Guid.Empty. ToDictionaryAsync
            // throws if the procedure returns the same item twice, so each item must appear at
            // most once.
            var prices = await _context.Database.SqlQueryRaw<LastPriceItemDTO>(
                    "EXEC Report.Usp_Get_LastPriQce_forItems @json={0}",
                    jsonParams)
                .ToDictionaryAsync(
                            p => p.ItemID ?? Guid.Empty,
                            p => p.LastPrice
                        );

            // A missing or null price counts as 0. Price and TotalAmount are rounded separately,
            // and the amount uses the unrounded price. Math.Round rounds midpoints to even:
            // quantity 3 at price 1.005 shows Price 1.00 but TotalAmount 3.02, from 3.015.
            var dtos = items.Select(item => new ItemStockListDTO
            {
                ItemID = item.ItemID,
                No = item.ItemNo,
                ItemName = item.ItemName,
                ItemCategoryID = item.ItemCategoryID,
                CategoryName = item.CategoryName,
                TotalQuantity = item.StockQuantity,
                TotalCount = item.StockCount,
                Price = Math.Round(prices.GetValueOrDefault(item.ItemID, 0) ?? 0, 2),
                TotalAmount = Math.Round(item.StockQuantity * (prices.GetValueOrDefault(item.ItemID, 0) ?? 0), 2)
            })
             .Where(x =>
                status == 3 ||
                (status == 0 && x.TotalQuantity > 0) ||
                (status == 1 && x.TotalQuantity < 0) ||
                (status == 2 && x.TotalQuantity == 0)) 
            .OrderBy(x => x.No)
            .ToList();

            // The grouped TotalAmount is the sum of the list rows' amounts.
            var grouped = dtos
                .GroupBy(x => new { x.ItemCategoryID, x.CategoryName })
                .Select(x => new ItemStockGropingDTO
                {
                    ItemCategoryID = x.Key.ItemCategoryID,
                    CategoryName = x.Key.CategoryName,
                    TotalQuantity = x.Sum(y => y.TotalQuantity),
                    TotalCount = x.Sum(y => y.TotalCount),
                    TotalAmount = x.Sum(y => y.TotalAmount)
                })
                .OrderBy(x => x.TypeName)
                .ThenBy(x => x.CategoryName)
                .ToList();
            // List holds the item rows ordered by item number, and GroupedByCategoryList holds the
            // per-category sums of those same rows.
            return
                new ItemStockReportDTO()
                {
                    List = dtos,
                    GroupedByCategoryList = grouped
                };
        }

        /// <summary>
        /// Returns only category-level rows for the period. Each row has the opening quantity
        /// before FromDate, the positive and negative movements inside the period, the closing
        /// quantity and its value at the last price. Null filter lists disable their filter, and
        /// status works as in the stock list report.
        /// </summary>
        public async Task<List<ItemStockDuringPeriodGroupingDTO>> GetItemStockDuringPeriodReport(
        ItemStockDuringPeriodFilter filter)
        {
            // FromDate is cut to midnight, and ToDate is pushed to the last tick of its day, so
            // movements at any time on the end day are included.
            DateTime fromDate = Convert.ToDateTime(filter.FromDate).Date;
            DateTime toDate = Convert.ToDateTime(filter.ToDate).Date.AddDays(1).AddTicks(-1);

            // Equal dates pass this check because the end is stretched to the end of the day. Only
            // a start day later than the end day throws.
            if(fromDate > toDate)
            {
                throw new Exception("FromDate must less than ToDate");
            }

            // 1. Get items (minimal)
            var itemIds = await _context.Item.AsNoTracking()
                .Where(i => i.IsActive == true
                && (filter.CategoriesIDs==null || filter.CategoriesIDs.Contains(i.ItemCategoryID))
                && (filter.ItemsIDs == null || filter.ItemsIDs.Contains(i.ID))
                )
                .Select(i => i.ID)
                .ToListAsync();

            // Returning early keeps the price procedure and the view queries from running with an
            // empty ID list.
            if (!itemIds.Any())
                return new List<ItemStockDuringPeriodGroupingDTO>();

            // 2. Get last prices in batch
            string idsArrayJson = JsonConvert.SerializeObject(itemIds);
            string jsonParams = $"{{\"ItemIds\":{idsArrayJson}}}";
            // Same price lookup as the stock list report. The dictionary throws on a duplicate
            // ItemID, and a null ID is keyed as Guid.Empty.
            var prices = await _context.Database.SqlQueryRaw<LastPriceItemDTO>(
                    "EXEC Report.Usp_Get_LastPriQce_forItems @json={0}",
                    jsonParams)
                .ToDictionaryAsync(
                            p => p.ItemID ?? Guid.Empty,
                            p => p.LastPrice
                        );

            // 3. Stock data during period
            var statsData = await _context.VUserTransactionDetail
                .AsNoTracking()
                .Where(d =>
                    d.TransactionDate < toDate &&
                    itemIds.Contains(d.ItemId) &&
                    (filter.WarehousesIDs==null || filter.WarehousesIDs.Contains(d.WarehouseID.Value)) &&
                    (filter.OperationNo==null || d.OperatingNO == filter.OperationNo)
                )
                .GroupBy(d => new { d.ItemId })
                .Select(g => new
                {
                    ItemID = g.Key.ItemId,
                    Opening = g
                        .Where(x => x.TransactionDate < fromDate)
                        .Sum(x => (decimal?)x.Quantity) ?? 0,
                    In = g
                        .Where(x => x.TransactionDate >= fromDate && x.TransactionDate <= toDate && x.Quantity > 0)
                        .Sum(x => (decimal?)x.Quantity) ?? 0,
                    Out = g
                        .Where(x => x.TransactionDate >= fromDate && x.TransactionDate <= toDate && x.Quantity < 0)
                        .Sum(x => (decimal?)Math.Abs(x.Quantity)) ?? 0,
                    Count = g
                        .Where(x => x.TransactionDate >= fromDate && x.TransactionDate <= toDate)
                        .Sum(x => x.Count)
                })
                .ToListAsync();

            // Loads the number, name and category data of the selected items for the in-memory
            // join. CategoryType is kept so each category group can receive a type name.
            var itemDetails = await _context.Item
                .AsNoTracking()
                .Include(i => i.ItemCategory)
                .Where(i => itemIds.Contains(i.ID))
                .Select(i => new { i.ID, i.No, i.Name, CategoryID = i.ItemCategory.ID, i.ItemCategory.CategoryName, i.ItemCategory.CategoryType })
                .ToListAsync();

            // 4. Combine with Price
            var mergedData = statsData
                .Join(itemDetails, d => d.ItemID, i => i.ID, (d, i) =>
                {
                    // Opening sums all quantities before fromDate. In sums the positive quantities
                    // in the period, and Out sums the absolute values of the negative ones.
                    // Closing is Opening + In − Out, so opening 10, in 5 and out 3 give 12. The
                    // join is against statsData, which only holds items with a transaction before
                    // toDate, so items without one produce no row.
                    var item = new ItemStockDuringPeriodListDTO
                    {
                        ItemID = i.ID,
                        No = i.No,
                        ItemName = i.Name,
                        ItemCategoryID = new Guid?(i.CategoryID),
                        CategoryName = i.CategoryName,
                        OpeningQuantity = Math.Round(d.Opening, 2),
                        PeriodIn = Math.Round(d.In, 2),
                        PeriodOut = Math.Round(d.Out, 2),
                        TotalQuantity = Math.Round(d.Opening + d.In - d.Out, 2),
                        TotalCount = d.Count,
                    };

                    // The price falls back to 0 when the item has no entry or a null price.
                    item.Price = Math.Round(prices.GetValueOrDefault(item.ItemID, 0) ?? 0, 2);
                    // The amount is computed from the unrounded closing quantity and price, then
                    // rounded once. It can therefore differ slightly from the rounded
                    // TotalQuantity times the rounded Price.
                    item.TotalAmount = Math.Round((d.Opening + d.In - d.Out) * (prices.GetValueOrDefault(item.ItemID, 0) ?? 0), 2);

                    // The item row is then filtered by status on its rounded TotalQuantity and
                    // sorted by item number before grouping.
                    return item;
                })
                .Where(x =>
                    filter.status == 3 ||
                    (filter.status == 0 && x.TotalQuantity > 0) ||
                    (filter.status == 1 && x.TotalQuantity < 0) ||
                    (filter.status == 2 && x.TotalQuantity == 0))
                .OrderBy(x => x.No)
                .ToList();

            // 5. Group by Category
            var grouped = mergedData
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
                    TypeName = GetTypeName(itemDetails.First(i => i.ID == g.First().ItemID).CategoryType)
                })
                .OrderBy(x => x.TypeName)
                .ThenBy(x => x.CategoryName)
                .ToList();

            // Each group's TypeName comes from the category type of the group's first item, passed
            // through GetTypeName. Groups are ordered by that name and then by category name.
            return grouped;
        }

        /// <summary>
        /// Lists the distinct warehouse, item and operating-number keys that have stock or outgoing
        /// movements in one warehouse. The keys are grouped by parent category and preceded by a
        /// "Totals" row.
        /// </summary>
        public async Task<List<ItemStockGroupedDTO>> GetItemStocksGrouped(
            Guid? WarehouseID
            )
        {
    
            // A null warehouse throws before any query runs.
            if (WarehouseID == null)
            {
                throw new Exception("WarehouseID required");
            }
            // All active items are loaded into memory for the lookups further down. A stock row
            // whose item is not active makes those First calls throw.
            var items = _context.Item.AsNoTracking().Where(a => a.IsActive == true).ToList();

            // Takes the warehouse's VItemStock rows that have an item and a nonzero quantity. Each
            // row is projected to its key with Quantity fixed at 0 and the row's own Count.
            var step1 = _context.VItemStock.AsNoTracking()
                .Where(v => (WarehouseID == null || v.WarehouseID == WarehouseID) &&
                v.ItemID != null
             && Math.Abs(v.Quantity) > 0
                )
                .Select(i => new
                {
                    i.WarehouseID,
                    i.ItemID,
                    i.OperatingNO,
                    Quantity = 0,
                    Count = i.Count
                })
                
                ;
            // Only outgoing movements (IsIn false) of the requested warehouse are taken here.
            var step2 = _context.VItemStockMovementRatio.AsNoTracking()
             .Where(v => v.WarehouseID == WarehouseID
             && v.ItemID != null
             && Math.Abs(v.Qty) > 0
                && v.IsIn == false
                 )
                 .Select(i => new
                 {
                     i.WarehouseID,
                     i.ItemID,
                     i.OperatingNO,
                     Quantity =0,
                     Count = 0
                 })
                ;

            // Counts the source rows of both queries before any grouping, so the Totals row
            // reflects raw row counts rather than distinct keys. Both queries run here and again
            // inside the Concat below.
            int totalCount = (await step1.ToListAsync()).Count() + (await step2.ToListAsync()).Count();

            // Both sources are merged and grouped by warehouse, item and operating number. Each
            // group reports Count 1, so each distinct key appears once, and its Quantity is the
            // sum of the projected zeros.
            var query = step1
             .Concat(step2)
             .GroupBy(g => new
             {
                 g.WarehouseID,
                 g.ItemID,
                 g.OperatingNO,
             })
             .Select(g => new
             {
                 g.Key.WarehouseID,
                 g.Key.ItemID,
                 g.Key.OperatingNO,

                 Quantity = g.Sum(x => x.Quantity),

                 Count =1
             });


            // After the groups are loaded, each row's item is looked up in memory, and its
            // category plus its parent's name are fetched in a separate query per row. Rows are
            // grouped by the parent name, or by the category's own name when there is no parent,
            // then ordered by that name and the group size.
            var grouped = (await query
                .ToListAsync()).Select(x => new
                {
                    x.WarehouseID,
                    item = new
                    {
                        ID = x.ItemID,
                        ItemNo =items.First(i=>i.ID==x.ItemID).No,
                        Name = items.First(i => i.ID == x.ItemID).Name,
                        x.OperatingNO,
                        Quantity = x.Quantity,
                        Count = x.Count,
                        ParentCategory = _context.ItemCategories.Where(a=>items.First(i=>i.ID==x.ItemID).ItemCategoryID==a.ID)
                        .Select(a=>new ItemCategoryDTO()
                        {
                            ID = a.ID,
                            Name = a.Name,
                            ParentCategory = a.ParentCategory == null ? null : _context.ItemCategories
                                .Where(i => i.ID == a.ParentCategory)
                                .Select(c => c.Name)
                                .FirstOrDefault()
                        })
                        .First()
                    }
                })
                .GroupBy(x => x.item.ParentCategory.ParentCategory ?? x.item.ParentCategory.Name)
                .Select(x => new ItemStockGroupedDTO
                {
                    ParentCategory = x.Key,
                    Items = x.Select(y => new ItemStockInfo
                    {
                        ID = y.item.ID,
                        ItemNo = y.item.ItemNo,
                        Name = y.item.Name,
                        OperatingNO = y.item.OperatingNO,
                        Quantity = y.item.Quantity,
                        Count = y.item.Count,
                        ParentCategory = y.item.ParentCategory
                    }).ToList(),
                    Count = x.Count()
                })
                .OrderBy(x => x.ParentCategory)
                .ThenBy(x => x.Count)
                .ToList();

            // The result always starts with a "Totals" entry that has no items and carries the raw
            // row count from both sources.
            var result = new List<ItemStockGroupedDTO>() {
                  new ItemStockGroupedDTO()
                  {
                      ParentCategory="Totals",
                      Items = new List<ItemStockInfo>(),
                      Count =totalCount
                  }
            };
            // The parent-category groups follow the Totals entry in their sorted order.
            result.AddRange(grouped);
            return result;
        }


        /// <summary>
        /// Compares, per warehouse, item and operating number, the stock stored in VItemStock with
        /// the stock rebuilt from VItemStockMovementRatio. It returns only the keys where the two
        /// differ.
        /// </summary>
        public async Task<List<ItemStockIntegrityDTO>> GetItemStockIntegrityReportFromViews(ItemStockIntegrityFilter filter)
        {
            // 1. Resolve dynamic warehouse IDs if not provided
            Guid? rawWarehouseId = filter.RawMaterialsWarehouseID;
            Guid? packingWarehouseId = filter.PackingWarehouseID;

            // The settings table is read only when at least one warehouse ID is missing from the
            // filter. An ID that was passed in is never replaced.
            if (rawWarehouseId == null || packingWarehouseId == null)
            {
                var externalRepo = GetEntityFromContext<Setting>();

                // Setting keys are the enum member name plus "_ID", for example "RawMaterials_ID".
                var rawKeyName = nameof(SpinningEnums.CorporateSetting.RawMaterials) + "_ID";
                var packingKeyName = nameof(SpinningEnums.CorporateSetting.SemiFinished_Packing) + "_ID";

                var settings = await externalRepo.Query()
                    .Where(s => s.Key == rawKeyName || s.Key == packingKeyName)
                    .ToListAsync();

                if (rawWarehouseId == null)
                {
                    var rawSetting = settings.FirstOrDefault(s => s.Key == rawKeyName);
                    // A missing or unparseable setting value leaves the ID null.
                    if (rawSetting?.Value != null && Guid.TryParse(rawSetting.Value, out var id)) rawWarehouseId = id;
                }
                if (packingWarehouseId == null)
                {
                    var packingSetting = settings.FirstOrDefault(s => s.Key == packingKeyName);
                    // Same fallback for the packing warehouse. When an ID stays null, no warehouse
                    // key matches it, and all operating numbers are merged under null.
                    if (packingSetting?.Value != null && Guid.TryParse(packingSetting.Value, out var id)) packingWarehouseId = id;
                }
            }

            // 2. Registered stock; only the raw materials and packing warehouses keep stock per operating number
            var legacyStocks = await _context.VItemStock.AsNoTracking()
                .Where(s => s.ItemID != null)
                .GroupBy(s => new
                {
                    s.WarehouseID,
                    s.ItemID,
                    OperatingNO = s.WarehouseID == rawWarehouseId || s.WarehouseID == packingWarehouseId ? s.OperatingNO : default(long?)
                })
                .Select(g => new
                {
                    WarehouseID = g.Key.WarehouseID.GetValueOrDefault(),
                    ItemID = g.Key.ItemID.GetValueOrDefault(),
                    g.Key.OperatingNO,
                    Quantity = g.Sum(x => x.Quantity)
                })
                .ToListAsync();

            // 3. Stock calculated from the movements
            var viewStocks = await _context.VItemStockMovementRatio.AsNoTracking()
                .Where(v => v.ItemID != null)
                .GroupBy(v => new
                {
                    v.WarehouseID,
                    v.ItemID,
                    OperatingNO = v.WarehouseID == rawWarehouseId || v.WarehouseID == packingWarehouseId ? v.OperatingNO : default(long?)
                })
                .Select(g => new
                {
                    WarehouseID = g.Key.WarehouseID.GetValueOrDefault(),
                    ItemID = g.Key.ItemID.GetValueOrDefault(),
                    g.Key.OperatingNO,
                    CalculatedQuantity = g.Sum(x => x.IsIn ? x.Qty : -x.Qty)
                })
                .ToListAsync();

            // 4. Compare both sides per warehouse, item and operating number
            var keys = legacyStocks
                .Select(x => new { x.WarehouseID, x.ItemID, x.OperatingNO })
                .Union(viewStocks.Select(x => new { x.WarehouseID, x.ItemID, x.OperatingNO }))
                .ToList();

            // All items and warehouses are loaded once so the loop below can match keys in memory.
            var items = await _context.Item.AsNoTracking().ToListAsync();
            var warehouses = await _context.Warehouse.AsNoTracking().ToListAsync();

            var calculatedRows = new List<ItemStockIntegrityDTO>();

            // The keys are the union of both sides, and a side with no row for a key counts as 0.
            // Stored 10 against calculated 7 gives a difference of 3. A key found only in the
            // movements with 4 gives stored 0 and a difference of −4.
            foreach (var key in keys)
            {
                var item = items.FirstOrDefault(i => i.ID == key.ItemID);

                var iQty = legacyStocks
                        .FirstOrDefault(m => m.WarehouseID == key.WarehouseID && m.ItemID == key.ItemID && m.OperatingNO == key.OperatingNO)?.Quantity ?? 0m;

                var oQty = viewStocks
                        .FirstOrDefault(p => p.WarehouseID == key.WarehouseID && p.ItemID == key.ItemID && p.OperatingNO == key.OperatingNO)?.CalculatedQuantity ?? 0m;

                var warehouse = warehouses.FirstOrDefault(w => w.ID == key.WarehouseID);

                // Keys whose item or warehouse cannot be found are skipped. A null ID was turned
                // into Guid.Empty above and only matches a record with that ID.
                if (item == null || warehouse == null)
                {
                    continue;
                }

                calculatedRows.Add(new ItemStockIntegrityDTO
                {
                    ItemID = item.ID,
                    ItemNo = item.No.ToString(),
                    ItemName = item.Name,
                    WarehouseID = warehouse.ID,
                    LegacyQuantity = iQty,
                    ViewQuantity = oQty,
                    Difference = iQty - oQty
                });
            }

            // Only mismatches are returned. ItemNo is a string here, so the sort is textual and
            // item "10" comes before item "9".
            return calculatedRows
                .Where(x => x.Difference != 0)
                .OrderBy(x => x.ItemNo)
                .ToList();
        }

        /// <summary>
        /// Rebuilds the running stock of one item in one warehouse and operating number (every
        /// operating number when it is null). It starts from an opening balance and adds one row
        /// per distinct movement time.
        /// </summary>
        public async Task<List<ItemStockForensicDTO>> GetItemStockForensicHistory(Guid itemId, Guid warehouseId, long? operatingNo, DateTime? fromDate)
        {
            // The opening row always comes first, followed by one row per distinct movement
            // timestamp.
            var result = new List<ItemStockForensicDTO>();

            // by default start from the last 5 days
            DateTime start = (fromDate ?? DateTime.Now.AddDays(-5)).Date;
            // The item movements of this product's documents (ItemRepository.ItemMovements).
            var movements = ItemRepository.ItemMovements(_context)
                .Where(a => a.ItemID == itemId && a.WarehouseID == warehouseId && (operatingNo == null || a.LotNO == operatingNo));

            // The opening balance is entered minus exited quantity for all movements before the
            // start day, with null quantities treated as 0, and 0 when there are none.
            decimal currentStock = await movements.Where(a => a.MovementDate < start)
                .SumAsync(a => (decimal?)((a.EnterQuantity ?? 0) - (a.ExitQuantity ?? 0))) ?? 0m;

            // The opening row shows no change and holds the balance that the running total starts
            // from.
            result.Add(new ItemStockForensicDTO()
            {
                ActionTime = start,         
                ActionType = "Opening",                  
                Username = "System",
                QuantityChange = 0,
                CurrentStockAfter = currentStock,
                Remains = 0,
                ItemID = itemId,
                OperatingNO = operatingNo,
            });

            // Movements are grouped on their exact MovementDate, so movements sharing a timestamp
            // merge into one row with their net quantity.
            var periods = await movements.Where(a => a.MovementDate >= start)
                .GroupBy(a => a.MovementDate)
                .Select(g => new
                {
                    Quantity = g.Sum(x => (x.EnterQuantity ?? 0) - (x.ExitQuantity ?? 0)),
                    PeriodStart = g.Key.Value
                })
                .OrderBy(p => p.PeriodStart)
                .ToListAsync();

            // The audit rows of the documents behind the movements, oldest first.
            var documents = await movements.Where(a => a.MovementDate >= start).Select(a => new { a.ID, a.MovementDate }).ToListAsync();
            // The IDs are cast to Guid? so Contains compares them with the nullable EntryID.
            var documentIds = documents.Select(d => (Guid?)d.ID).ToList();
            var transactions = await _context.UserTransactions
                .Where(a => documentIds.Contains(a.EntryID))
                .OrderBy(a => a.Timestamp)
                .ToListAsync();

            // Each period adds its net quantity to the running total. With an opening of 20, a +5
            // and then a −8 give 25 and 17. A net change of 0 is labelled "Stock in".
            foreach (var current in periods)
            {
                // The user is taken from the first audit row of a document moved at that time,
                // otherwise "System". Each matched row runs a separate user query.
                var transaction = transactions.FirstOrDefault(a => documents.Any(d => d.ID == a.EntryID && d.MovementDate == current.PeriodStart));
                currentStock += current.Quantity;

                result.Add(new ItemStockForensicDTO()
                {
                    ActionTime = current.PeriodStart,
                    ActionType = current.Quantity >= 0 ? "Stock in" : "Stock out",
                    Username = transaction == null
                        ? "System"
                        : (await _context.User.FirstOrDefaultAsync(a => a.AspUserID == transaction.UserId))?.Name ?? "System",
                    QuantityChange = current.Quantity,
                    CurrentStockAfter = currentStock,
                    Remains = 0,
                    ItemID = itemId,
                    OperatingNO = operatingNo,
                });
            }

            // OrderBy is stable, so an opening row with the same time as a movement stays ahead of
            // it.
            return result.OrderBy(x => x.ActionTime).ToList();
        }

        /// <summary>
        /// Returns per item, warehouse and operating number the in and out quantities and the count
        /// inside the date range, limited to finished-material or mixing items. Each row carries
        /// its mixing ratios.
        /// </summary>
        public async Task<List<ReadyMaterialStock>> GetReadyMaterialStockFromViews(ReadyMaterialStockFilter filter)
        {

            // As in the period report, the range runs from midnight of FromDate to the last tick
            // of the ToDate day.
            DateTime fromDate = Convert.ToDateTime(filter.FromDate).Date;
            DateTime toDate = Convert.ToDateTime(filter.ToDate).Date.AddDays(1).AddTicks(-1);

            // A non-numeric search leaves searchNo at 0, so an item numbered 0 also matches such a
            // search.
            long searchNo = 0;
            long.TryParse(filter.Search, out searchNo);
            var itemIds = await _context.Item.AsNoTracking()
             .Where(i => i.IsActive == true
             && (filter.ItemCategoryIDs == null || filter.ItemCategoryIDs.Contains(i.ItemCategoryID))
                && (string.IsNullOrWhiteSpace(filter.Search) ||
                    i.Name.Contains(filter.Search) ||
                    i.ItemCategory.Name.Contains(filter.Search) ||
                    i.No == searchNo ||
                    i.ThreadNumber.Contains(filter.Search))
        ).Select(i => i.ID)
     .ToListAsync();

            // Rows up to toDate are grouped by item, warehouse and operating number, but In, Out
            // and Count only sum rows from fromDate onward. A key whose rows all fall before the
            // range still appears with zeros. The join keeps only items whose category is named
            // "Finished Material" or has a Mixing category type.
            var stockEntries = await _context.VUserTransactionDetail.AsNoTracking()
                .Where(d => d.TransactionDate <= toDate && itemIds.Contains(d.ItemId) &&
                (filter.WarehouseID == null || filter.WarehouseID == d.WarehouseID) &&
                (filter.OperatingNO == null || d.OperatingNO == filter.OperatingNO)
                )
                .GroupBy(d => new { d.ItemId, d.WarehouseID, d.WarehouseName, d.OperatingNO })
                .Select(g => new
                {
                    g.Key.ItemId,
                    g.Key.WarehouseID,
                    g.Key.WarehouseName,
                    g.Key.OperatingNO,

                    InQty = g.Where(x => x.TransactionDate <= toDate && x.TransactionDate >= fromDate && x.Quantity > 0)               // only positive values (no need for Math.Max)
                              .Sum(x => (decimal?)x.Quantity) ?? 0,

                    OutQty = g.Where(x => x.TransactionDate <= toDate && x.TransactionDate >= fromDate && x.Quantity < 0)    // absolute value in SQL side
                               .Sum(x => (decimal?)Math.Abs(x.Quantity)) ?? 0,

                       Count = g.Where(x => x.TransactionDate <= toDate && x.TransactionDate >= fromDate)
                               .Sum(x => (decimal?)x.Count) ?? 0,


                })
                .Join(_context.Item.Where(i => i.ItemCategory.CategoryName == "Finished Material" || i.ItemCategory.MainCategoryTypes.Any(a=>a.CategoryType==SpinningEnums.ItemCategoryType.Mixing)),
                    s => s.ItemId,
                    i => i.ID,
                    (s, i) => new
                    {
                        ItemID = s.ItemId,
                        WarehouseID = s.WarehouseID.GetValueOrDefault(),
                        i.ItemCategory.CategoryName,
                        ItemNo = i.No,
                        ItemName = i.Name,
                        i.ThreadNumber,
                        OperatingNO = s.OperatingNO.GetValueOrDefault(),
                        s.InQty,
                        s.OutQty,
                        s.Count
                    })
                .ToListAsync();

            // Each item's ratios are rounded to whole numbers and joined with "/", so ratios 60.4
            // and 39.6 give "60/40". ToDictionary throws if an item has two ratio rows.
            var mixingRatiosLookup = (await _context.Mixings_ItemMixingRatio
                .AsNoTracking()
                .Where(a => itemIds.Contains(a.ItemID))
                .Select(a => new
                {
                    ID = a.ItemID,
                    a.Ratios
                })
                .ToListAsync())
                .ToDictionary(x => x.ID, x => string.Join("/", x.Ratios
                        .Select(p => Math.Round(p, 0).ToString())
                        .Where(r => !string.IsNullOrEmpty(r))));

            // Balance is In minus Out inside the range only and does not include stock from before
            // fromDate. An item without ratios gets an empty MixingRatio.
            var result = stockEntries.Select(x => new ReadyMaterialStock
            {
                ItemID = x.ItemID,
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
                MixingRatio = mixingRatiosLookup.TryGetValue(x.ItemID, out var ratio) ? ratio : "",
            }).ToList();

            return result;
        }

        /// <summary>
        /// The three named item types return their GetDescription text. Any other value, including
        /// null, returns "Other".
        /// </summary>
        private string GetTypeName(ItemType? type)
        {
            switch (type)
            {
                case ItemType.RawMaterials:
                    return ItemType.RawMaterials.GetDescription();
                case ItemType.Spare:
                    return ItemType.Spare.GetDescription();
                case ItemType.FinishedMaterial:
                    return ItemType.FinishedMaterial.GetDescription();
                default: return "Other";
            }
        }
    }
}
