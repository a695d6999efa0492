/*
 * Answers stock questions and applies stock changes over ItemStock rows, each of which ties an
 * item to a warehouse and an operating number with a quantity, a count and a price. All work goes
 * through the AppDbContext that RepositoryBase exposes as _context. Read paths check whether an
 * invoice can take stock out, compute weighted average purchase prices, and build reports that
 * split stock among the raw-materials, packaging and ready warehouses named in the first Setting
 * row. The methods that compare against those warehouses read that row without a null check, so it
 * must exist. Write paths find or create a row for a warehouse, item and operating number, apply a
 * signed change, refuse a negative result and save at once. Category trees are walked downward by
 * GetAllDescendants, with one query per node, and upward in memory by GetCategoryFullNames.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Dto.SparePart;
using DomainServices.Entities;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using DomainServices.Interface.General;
using DomainServices.Interface.Spinning;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation
{
    public partial class ItemStockRepository : RepositoryBase<ItemStock>, IItemStockRepository
    {
        private readonly IItemRepository _repository;
        /// <summary>
        /// Source of the settings object passed to GenerateAddingCardNumber for every row numbered
        /// in SetItemStockSettlementByAddingCard.
        /// </summary>
        private readonly ISettingRepository _SettingRepository;
        /// <summary>
        /// The context is handed to RepositoryBase and reached below as _context.
        /// </summary>
        public ItemStockRepository(AppDbContext context, IItemRepository repository, ISettingRepository settingRepository) : base(context)
        {
            _repository = repository;
            _SettingRepository = settingRepository;
        }
        /// <summary>
        /// Returns parentId followed by the categories under it, found depth-first with one
        /// ItemCategory query per visited node. A leaf category yields a list holding just
        /// parentId. GetExpireDateReport uses the result only through Contains, so the order of the
        /// list does not matter there.
        /// </summary>
        public async Task<List<Guid>> GetAllDescendants(Guid parentId)
        {
            
            // Get all direct categories with the given parentId
            var directCategories = await _context.ItemCategory
                .Where(c => c.ParentID == parentId)
                .Select(x => x.ID)
                .ToListAsync();

            // Create a list to store all descendants
            var allDescendants = new List<Guid> { parentId };

            // Recursively fetch all descendants
            foreach (var category in directCategories)
            {
                allDescendants.Add(category); // Add the direct descendant to the final list
              var childDescendants = await GetAllDescendants(category); // Recursively get descendants of this category
                allDescendants.AddRange(childDescendants); // Add all child descendants to the final list
            }

            return allDescendants;
        }

        /// <summary>
        /// Returns one message line for each requested item whose available stock in WarehouseID
        /// cannot cover the requested Count. An empty list means every line passes, and an empty
        /// input gives an empty list. When InvoiceID is set, the quantity already recorded on that
        /// invoice for the item in this warehouse is added to the available stock first, so the
        /// invoice is not blocked by its own earlier lines.
        /// </summary>
        public async Task<List<CheckMainInvoiceResult>> CheckQuantityForExitInvoice(Guid WarehouseID, CheckMainInvoiceType Type, Guid InvoiceID, List<CheckMainInvoiceInput> input)
        {
            // Requires a Setting row, because the next line reads its warehouse IDs without a null
            // check.
            var settings= await _context.Setting.FirstOrDefaultAsync();

            // In the raw-materials and packaging warehouses, stock is pooled across all operating
            // numbers. Elsewhere, only rows with the line's OperatingNO count.
            var IsRawOrPAckagingWarehouse = settings.RawMaterialsWarehouseID == WarehouseID || settings.PackingWarehouseID == WarehouseID;

            List<CheckMainInvoiceResult> ResultMain = new List<CheckMainInvoiceResult>();


            
            // Each input line costs one stock query. It costs one more for the prior invoice
            // quantity when InvoiceID is set, and one item lookup when the line falls short.
            foreach (var item in input)
            {
                decimal OldInput = 0;
                // Guid.Empty marks an invoice with no earlier lines to credit back, so OldInput
                // stays 0.
                if (InvoiceID != Guid.Empty)
                {
                    // PurchaseReturn reads the invoice's input lines, Sales and PosSales read its
                    // output lines, and SalesReturns reads the transparent lines matched on
                    // WarehouseFromID. Any other type leaves OldInput at 0.
                    switch (Type)
                    {
                        case CheckMainInvoiceType.PurchaseReturn:
                              OldInput = await _context.MainInvoiceLine_InPuts.AsNoTracking().Where(x => x.HeaderID == InvoiceID && x.ItemID == item.ItemID && x.Header.WarehouseID == WarehouseID).SumAsync(x => x.Quantity);
                            break;
                        case CheckMainInvoiceType.Sales:
                             OldInput = await _context.MainInvoiceLine_OutPuts.AsNoTracking().Where(x => x.HeaderID == InvoiceID && x.ItemID == item.ItemID && x.Header.WarehouseID == WarehouseID).SumAsync(x => x.Quantity);

                            break;
                        case CheckMainInvoiceType.PosSales:
                              OldInput = await _context.MainInvoiceLine_OutPuts.AsNoTracking().Where(x => x.HeaderID == InvoiceID && x.ItemID == item.ItemID && x.Header.WarehouseID == WarehouseID).SumAsync(x => x.Quantity);

                            break;
                        case CheckMainInvoiceType.SalesReturns:
                             OldInput = await _context.Transparent_InvoiceLines.AsNoTracking().Where(x => x.HeaderID == InvoiceID && x.ItemID == item.ItemID && x.Header.WarehouseFromID == WarehouseID).SumAsync(x => x.Quantity);

                            break;
                        default:
                            break;
                    }
                }

                // The test compares stock plus OldInput with the requested count, and SumAsync
                // gives 0 when no row matches. Example: with 5 in stock, 3 already on the invoice
                // and 7 requested, 5 + 3 = 8 is not below 7, so there is no message. Requesting 9
                // gives 8 < 9, which adds a message.
                if (await _context.ItemStock.AsNoTracking()
                    .Where(s => s.WarehouseID == WarehouseID &&
                s.ItemID == item.ItemID &&
                    (IsRawOrPAckagingWarehouse || s.OperatingNO == item.OperatingNO))
                        .SumAsync(x => x.Quantity)+ OldInput < item.Count)
                {
                    // Only items found in Item get a message. It is labelled with the item number
                    // and name joined by " - ", plus a fixed text.
                    var _Item = _context.Item.FirstOrDefault(x => x.ID == item.ItemID);
                    if (_Item != null)
                    {
                        ResultMain.Add(new CheckMainInvoiceResult()
                        {
                            ItemMame = _Item.No + " - " + _Item.Name,
                            Msg = "الكمية في المخزن غير كافية - تاكد من ادخال رقم تشغيلة صحيح"
                        });
                    }
                }
            }
            return ResultMain;
        }
        /// <summary>
        /// Builds, without running it, a query of the quantity-weighted average purchase price per
        /// item across all input invoice lines. Each line is converted by its header's
        /// CurrencyEqual, and the result is rounded to 2 places; LastPrice holds this average.
        /// Example: 10 units at 2 and 30 units at 3, both with CurrencyEqual 1, give (20 + 90) / 40
        /// = 2.75. An item whose quantities sum to 0 gets 0 rather than a division by zero.
        /// GetItemStockCountAndPrice adds an ItemID filter before the query runs.
        /// </summary>
        public IQueryable<LastPriceItemDTO> GetAveragePriceItem()
        {
            var groupedItems = _context.MainInvoiceLine_InPuts.Include(x=>x.Header).Select(line => new { line.ItemID, line.Quantity, Total = ((line.PriceAfterDiscount * line.Quantity) * line.Header.CurrencyEqual) })
               .GroupBy(line => line.ItemID);
            var averagePrices = groupedItems.Select(group => new LastPriceItemDTO
            {
                ItemID = group.Key,
                LastPrice = group.Sum(g => g.Quantity) == 0 ? 0
                  : Math.Round(group.Sum(g => g.Total) / group.Sum(g => g.Quantity), 2)
            });

            return averagePrices;
        }
        /// <summary>
        /// Builds the stock report in several steps. Header labels come from the chosen warehouse
        /// and the newest exchange-rate row. Raw-material lines are grouped in memory, while
        /// packaging and ready lines are read row by row with Count above 0. A custom-warehouse
        /// section is added when WarehouseID is none of the three configured warehouses, and totals
        /// come last. A null or empty WarehouseID or ItemCategoryID means no selection.
        /// </summary>
        public async Task<ItemStockReportDTO> GetItemStockByWarehouseType(Guid? WarehouseID, Guid? ItemCategoryID, int status, string Search, long? OperationNo)
        {
            ItemStockReportDTO Result = new ItemStockReportDTO();

            // Warehouse stays null for a null or unknown WarehouseID. The label lines below use
            // null-conditional access for that case.
            var Warehouse = _context.Warehouse.FirstOrDefault(x => x.ID == WarehouseID);
            // The newest exchange row is chosen by descending ID. With no row, exsrs is null and
            // the fixed fallback label applies.
            var exsrs = await _context.ExchangeCurrency.OrderByDescending(x => x.ID).Take(1).FirstOrDefaultAsync();
            Result.CurrancyName = (Warehouse?.Currency == CurrencyType.USD ? exsrs?.CurrencyUSD : exsrs?.CurrencyS)??"حلب";
            // This label depends only on the warehouse currency, so a missing warehouse gets the
            // non-USD label.
            Result.CurrancyNameIn = (Warehouse?.Currency == CurrencyType.USD ? "دولار" : "سوري");

            Result.WarehouseName = Warehouse?.Name;

            // Read synchronously; a Setting row must exist for the next line.
            var settings = _context.Setting.FirstOrDefault();

            // A null WarehouseID never equals a configured Guid, so the flag is then false.
            Result.IsRawOrPAckagingWarehouse = settings.RawMaterialsWarehouseID == WarehouseID || settings.PackingWarehouseID == WarehouseID;

            if (ItemCategoryID.HasValue && ItemCategoryID != Guid.Empty)
            {
                // The category is read with no null check, so ItemCategoryID must name an existing
                // category.
                Result.ItemCategoryName = _context.ItemCategory.FirstOrDefault(ic => ic.ID == ItemCategoryID).Name;
            }

            // If any of the three configured warehouses is unset, the result carries only the
            // header fields, with no stock lists and no totals.
            if (settings.RawMaterialsWarehouseID == Guid.Empty || settings.PackingWarehouseID == Guid.Empty || settings.ReadyWarehouseID == Guid.Empty)
            {
                return Result;
            }

            
            // Raw lines always come from the configured raw-materials warehouse, whatever
            // WarehouseID, category or operation number was passed. The whole set is loaded so the
            // tuple grouping below runs in memory.
            var rawMaterials = await _context.ItemStock
                .Where(x => x.WarehouseID == settings.RawMaterialsWarehouseID)
                .ToListAsync(); // Bring to memory because of external grouping

            // 2. Get all item names
            var itemNames = await _context.Item
                .Select(i => new { i.ID, i.Name, i.No })
                .ToListAsync();

            // 3. Group raw data by ItemID + OperatingNo

            IEnumerable<IGrouping<(Guid ItemID, long OperatingNO), ItemStock>> grouped;
            // The grouping key depends on the selected warehouse. Outside raw and packaging, each
            // operating number gets its own line, with a null number counted as 0. Inside them,
            // all numbers fold into 0, giving one line per item. Example: rows (A, op 5, qty 10)
            // and (A, op 7, qty 4) give two lines in the first mode and one line (A, 0, qty 14) in
            // the second.
            if (!Result.IsRawOrPAckagingWarehouse)
            {
                grouped = rawMaterials
                                        .GroupBy(x => (x.ItemID, x.OperatingNO ?? 0));
            }
            else
            {
                grouped = rawMaterials
                                        .GroupBy(x => (x.ItemID, OperatingNO: 0L));
            }
            // 4. Aggregate and join names
            var rawMaterialsDTO = grouped.Select(g =>
            {
                // Linear search of the preloaded item list; an unknown item leaves the name and
                // number null.
                var item = itemNames.FirstOrDefault(i => i.ID == g.Key.ItemID);

                // Price is the plain mean of the row prices, while Value sums each row's quantity
                // times price. Example: rows of 10 at 2 and 30 at 4 give Price 3 and Value 140.
                return new ItemStockDto
                {
                    ItemID = g.Key.ItemID,
                    ItemName = item?.Name,
                    ItemNo = item?.No, // if you have a SKU field
                    OperatingNO = g.Key.OperatingNO,
                    Count = g.Sum(x => x.Count),
                    Quantity = g.Sum(x => x.Quantity),
                    Price = g.Average(x => x.Price), // simplistic average
                    Value = g.Sum(x => x.Quantity * x.Price)
                };
            }).OrderByDescending(x => x.Quantity).ToList();

            Result.RawMaterials = rawMaterialsDTO;

            ////2. Packaging Materials
            var packagingQuery = _context.ItemStock
                .Where(x => x.WarehouseID == settings.PackingWarehouseID && x.Count > 0);

            if (WarehouseID.HasValue && WarehouseID != Guid.Empty)
            {
                packagingQuery = packagingQuery.Where(x => true);
            }

            if (ItemCategoryID.HasValue && ItemCategoryID != Guid.Empty)
            {
                // Category filtering matches the item's own category only, not its subcategories.
                packagingQuery = packagingQuery.Where(x => x.Item.CategoryID == ItemCategoryID);
            }
            // Packaging lines are one per stock row, not grouped, and sorted by quantity from
            // highest down.
            Result.PackagingMaterials = await packagingQuery.AsNoTracking().Select(x => new ItemStockDto
            {
                ItemID = x.ItemID,
                ItemName = x.Item.Name,
                ItemNo = x.Item.No,
                OperatingNO = x.OperatingNO,
                Count = x.Count,
                Quantity = x.Quantity,
                Price = x.Price,
                Value = (x.Quantity * x.Price)
            }).OrderByDescending(x => x.Quantity).ToListAsync();

            ////3. Ready Goods
            var readyGoodsQuery = _context.ItemStock
                .Where(x => x.WarehouseID == settings.ReadyWarehouseID && x.Count > 0);

            if (WarehouseID.HasValue && WarehouseID != Guid.Empty)
            {
                readyGoodsQuery = readyGoodsQuery.Where(x => true);
            }

            if (ItemCategoryID.HasValue && ItemCategoryID != Guid.Empty)
            {
                readyGoodsQuery = readyGoodsQuery.Where(x => x.Item.CategoryID == ItemCategoryID);
            }
           // A null OperationNo does not compare as above 0, so no operation filter is applied.
           // Only the ready-goods list is filtered by operation number.
           if (OperationNo > 0)
            {
                readyGoodsQuery = readyGoodsQuery.Where(x => x.OperatingNO == OperationNo);
            }
            Result.ReadyGoods = await readyGoodsQuery.AsNoTracking().Select(x => new ItemStockDto
            {
                ItemID = x.ItemID,
                ItemName = x.Item.Name,
                ItemNo = x.Item.No,
                OperatingNO = x.OperatingNO,
                Count = x.Count,
                Quantity = x.Quantity,
                Price = x.Price,
                Value = (x.Quantity * x.Price)
            }).OrderByDescending(x => x.Quantity).ToListAsync();

            //4. Custom Warehouse
            if (WarehouseID.HasValue && settings.ReadyWarehouseID!= WarehouseID && settings.PackingWarehouseID != WarehouseID && settings.RawMaterialsWarehouseID != WarehouseID && WarehouseID != Guid.Empty)
            {
                // Runs only when WarehouseID is set, non-empty and none of the three configured
                // warehouses; otherwise customMaterials is not assigned. Rows need Count above 0
                // and may be narrowed to a direct category.
                var customQuery = _context.ItemStock
                    .Where(x => x.WarehouseID == WarehouseID && x.Count > 0);

                if (ItemCategoryID.HasValue && ItemCategoryID != Guid.Empty)
                {
                    customQuery = customQuery.Where(x => x.Item.CategoryID == ItemCategoryID);
                }
                // Run synchronously and sorted by quantity descending, like the other lists.
                Result.customMaterials = customQuery.AsNoTracking().Select(x => new ItemStockDto
                {
                    ItemID = x.ItemID,
                    ItemName = x.Item.Name,
                    ItemNo = x.Item.No,
                    OperatingNO = x.OperatingNO,
                    Count = x.Count,
                    Quantity = x.Quantity,
                    Price = x.Price,
                    Value = (x.Quantity * x.Price)
                }).OrderByDescending(x => x.Quantity).ToList();
            }
            // 5. Totals
            Result.SummaryItemStockDto = new SummaryItemStockDto
            {
                RawMaterials = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.RawMaterials.Sum(m => m.Count),
                    TotalQuantity = Result.RawMaterials.Sum(m => m.Quantity),
                    TotalValue = Result.RawMaterials.Sum(m => m.Value)
                },
                PackagingMaterials = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.PackagingMaterials.Sum(m => m.Count),
                    TotalQuantity = Result.PackagingMaterials.Sum(m => m.Quantity),
                    TotalValue = Result.PackagingMaterials.Sum(m => m.Value)
                },
                ReadyGoods = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.ReadyGoods.Sum(m => m.Count),
                    TotalQuantity = Result.ReadyGoods.Sum(m => m.Quantity),
                    TotalValue = Result.ReadyGoods.Sum(m => m.Value)
                }
            };

            // The totals are summed from the lists already built, so they match the returned raw,
            // packaging and ready lines. The custom list gets no total.
            return Result;

        }
        /// <summary>
        /// Built like the spare-part expiry report. Item stock keeps no production date and items no
        /// shelf life, so the stock row's creation date stands for the production date and the
        /// shelf life is 0 months.
        /// </summary>
        public async Task<List<ExpireDateReportDTO>> GetExpireDateReport(ExpireDateFilter Filter)
        {
            // Guid.Empty means all categories. Otherwise the filter list holds the chosen category
            // and everything beneath it, so stock in subcategories also matches.
            var categoryListIDs = new List<Guid>();
            if (Filter.CategoryID != Guid.Empty) categoryListIDs = await GetAllDescendants(Filter.CategoryID);

            // Each stock row joins to its item's category, so rows whose item has no matching
            // category drop out. Rows need a CreatedAt and a nonzero Quantity, so negative
            // quantities stay in. The category label puts the parent's name before the category's
            // own name.
            var result = await _context.ItemStock
                     .Join(_context.ItemCategory.Include(x => x.Parent), stock => stock.Item.CategoryID, category => category.ID, (stock, category) => new { stock, category })
                     .WhereIf(Filter.CategoryID != Guid.Empty, x => categoryListIDs.Contains(x.category.ID))
                     .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.stock.WarehouseID == Filter.WarehouseID)
                     .Where(x => x.stock.CreatedAt != null && x.stock.Quantity != 0)
                     .Select(x => new
                     {
                         x.stock.Item.ID,
                         x.stock.Item.No,
                         x.stock.Item.Name,
                         CategoryName = x.category.Parent.Name + (x.category.Parent != null ? " - " : "") + x.category.Name,
                         ProductionDate = x.stock.CreatedAt,
                         x.stock.Quantity
                     }).ToListAsync();

            // With a shelf life of 0, ExpireDate equals the creation date, and RemainDate is the
            // same fixed text for every row. IsExpired is true once that date is not in the
            // future, so an ExpireStatusFilter of false keeps only rows created after the current
            // time. Results are ordered by item number, then by date.
            return result.Select(x => new ExpireDateReportDTO
            {
                ID = x.ID,
                No = x.No,
                Name = x.Name,
                CategoryName = x.CategoryName,
                ShelfLifeMonths = 0,
                ProductionDate = x.ProductionDate!.Value,
                Count = x.Quantity,
                ExpireDate = x.ProductionDate!.Value,
                RemainDate = "منتهي الصلاحية",
                IsExpired = DateTime.Now >= x.ProductionDate!.Value
            })
            .WhereIf(Filter.ExpireStatusFilter != null, x => x.IsExpired == Filter.ExpireStatusFilter)
            .OrderBy(x => x.No)
            .ThenBy(x => x.ProductionDate)
            .ToList();
        }
        /// <summary>
        /// Sums Quantity over every row of the item in the warehouse, across all operating numbers;
        /// the result is 0 when there are none.
        /// </summary>
        public async Task<decimal> GetItemStockCount(Guid WarehouseID, Guid ItemID)
        {
            return await _context.ItemStock.Where(c => c.ItemID == ItemID && c.WarehouseID == WarehouseID).SumAsync(x => x.Quantity);
        }
        public async Task<ItemStockCountAndPriceDTO> GetItemStockCountAndPrice(Guid WarehouseID, Guid ItemID)
        {
            // The average-price query is filtered to this item and run synchronously. An item with
            // no input lines yields null, which becomes a price of 0.
            var lastPrices = GetAveragePriceItem().FirstOrDefault(x => x.ItemID == ItemID);
            var qty = await _context.ItemStock.Where(c => c.ItemID == ItemID && c.WarehouseID == WarehouseID).SumAsync(x => x.Quantity);
            return new ItemStockCountAndPriceDTO()
            {
                LastPrices = lastPrices == null ? 0 : lastPrices.LastPrice ?? 0,
                Count = qty
            };
        }
        /// <summary>
        /// Lists items whose summed stock is at or below the minimum in their reorder entry. Stock
        /// is restricted to Filter.WarehouseID unless that is Guid.Empty, and to
        /// Filter.WarehouseTypeID when that is above 0.
        /// </summary>
        public async Task<List<ItemAtMinimumDTO2>> ItemAtMinimumByReorder(ItemAtMinimumFilter Filter)
        {
            List<ItemAtMinimumDTO2> Result = new List<ItemAtMinimumDTO2>();

            List<ReorderItemStock> Min = new List<ReorderItemStock>();

            // Stock rows are group-joined, so an item with no stock still appears with Stock 0.
            // Reorder rows are inner-joined, so an item without an entry is dropped, and an item
            // with several entries yields one candidate per entry. Warehouse holds the name of
            // Filter.WarehouseID's warehouse, looked up per row.
            Min = await (from item in _context.Item
                        join stock in _context.ItemStock on item.ID equals stock.ItemID into stockGroup
                        join reorder in _context.ReorderItem on item.ID equals reorder.ItemID
                        select new ReorderItemStock
                        {
                            id = item.ID,
                            Minimum = reorder.Min,
                            ReorderLevel = reorder.Level,
                            ItemName = item.Name,
                            No = item.No,
                            Stock = stockGroup.Where(x => (Filter.WarehouseID == Guid.Empty || x.WarehouseID == Filter.WarehouseID) &&
                                          (!(Filter.WarehouseTypeID > 0) || x.Warehouse.WarehouseType == Filter.WarehouseTypeID))
                                          .Sum(x => x.Quantity),
                            Warehouse = _context.Warehouse.FirstOrDefault(x => x.ID == Filter.WarehouseID).Name
                        }).ToListAsync();

            foreach (var item in Min)
            {
                decimal minimum = item.Minimum;
                decimal stock = item.Stock;
                // Negative minimums are skipped entirely.
                if (minimum >= 0)
                {
                    // The comparison includes equality: a minimum of 10 with stock 10 is listed,
                    // while stock 11 is not.
                    if (minimum >= stock)
                    {
                        Result.Add(new ItemAtMinimumDTO2()
                        {
                            ItemID = item.id,
                            ItemName = item.ItemName,

                            Remaining = item.Stock,
                            Warehouse = item.Warehouse,
                            No = item.No,
                            MinLimit = item.Minimum,
                            ReorderLevel = item.ReorderLevel,

                        });
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// If item stock is 0 then set price = 0: stock rows with no quantity get a zero average
        /// cost, saved once.
        /// </summary>
        public async Task SetItemStockSettlement()
        {
            // Rows are loaded tracked, so each AVGCost assignment is written by the single save
            // below. Only AVGCost changes; Price is left as it is.
            foreach (var stock in await _context.ItemStock.Where(x => x.Quantity == 0).ToListAsync())
                stock.AVGCost = 0;
            await _context.SaveChangesAsync();
        }
        /// <summary>
        /// Assigns card numbers to stock rows that lack one, in every warehouse except raw
        /// materials and packaging, then saves once.
        /// </summary>
        public async Task SetItemStockSettlementByAddingCard()
        {
            var settings = await _context.Setting.FirstOrDefaultAsync();
            // Requires a Setting row. The ready warehouse and all other warehouses stay in the
            // list.
            var warehouse = await _context.Warehouse.Where(x => x.ID != settings.RawMaterialsWarehouseID && x.ID != settings.PackingWarehouseID).Select(x => x.ID).ToListAsync();

            // Only rows still without an AddingCardNumber are selected. Each comes with its
            // ItemCard and that card's ItemCategory loaded.
            var items = await _context.ItemStock
                .Where(x => x.AddingCardNumber == null
                            && warehouse.Contains(x.WarehouseID))
                .Include(x => x.ItemCard)
                    .ThenInclude(x => x.ItemCategory)
                .ToListAsync();

            foreach (var item in items)
            {
                // Rows are handled one at a time in list order, and settings are fetched again for
                // each row. Nothing is saved until the loop ends.
                await GenerateAddingCardNumber("ItemStock", item, await _SettingRepository.GetSetting());
            }

            await _context.SaveChangesAsync();
        }
        /// <summary>
        /// Builds a report for one warehouse keyed on adding-card numbers, with FromPage and ToPage
        /// as the card range. ReadyGoods holds the warehouse's addition rows with real amounts.
        /// Roll holds the rows after FromPage with zeroed amounts. RollReturn holds rows at or
        /// before FromPage that share a card and operating number with the earlier or
        /// expiry-matched rows. RawMaterials holds per-item price lines with zero amounts.
        /// </summary>
        public async Task<ItemStockDuringPeriodReportDTO> GetItemStockDuringPeriodByAddingCard(ItemStockDuringPeriodFilter filter)
        {
            ItemStockDuringPeriodReportDTO Result = new ItemStockDuringPeriodReportDTO();

            var Warehouse = _context.Warehouse.FirstOrDefault(x => x.ID == filter.WarehouseID);
            var exsrs = await _context.ExchangeCurrency.OrderByDescending(x => x.ID).Take(1).FirstOrDefaultAsync();
            Result.CurrancyName = (Warehouse?.Currency == CurrencyType.USD ? exsrs?.CurrencyUSD : exsrs?.CurrencyS) ?? "حلب";
            Result.CurrancyNameIn = (Warehouse?.Currency == CurrencyType.USD ? "دولار" : "سوري");
            // Name is read without a null check, so filter.WarehouseID must name an existing
            // warehouse.
            Result.WarehouseName = Warehouse.Name;



           
            var settings = _context.Setting.FirstOrDefault();

            // Requires a Setting row; this flag chooses the raw-line grouping below.
            Result.IsRawOrPAckagingWarehouse = settings.RawMaterialsWarehouseID == filter.WarehouseID || settings.PackingWarehouseID == filter.WarehouseID;
            
            // _query feeds the earlier-card side and _query2 the later-card side. Both receive the
            // same category, operation and expiry filters.
            var _query = _context.ItemStock.Where(x => x.WarehouseID == filter.WarehouseID);
            var _query2 = _context.ItemStock.Where(x => x.WarehouseID == filter.WarehouseID);
            if (filter.ItemCategoryID != Guid.Empty)
            {
                _query = _query.Where(x => x.Item.CategoryID == filter.ItemCategoryID);
                _query2 = _query2.Where(x => x.Item.CategoryID == filter.ItemCategoryID);
                // The category name is read directly, so the category must exist.
                Result.ItemCategoryName = _context.ItemCategory.FirstOrDefault(ic => ic.ID == filter.ItemCategoryID).Name;
            }
            // OperationNo above 0 narrows both page queries; the ready goods below are not
            // narrowed by it.
            if (filter.OperationNo > 0)
            {
                _query = _query.Where(x => x.OperatingNO == filter.OperationNo);
                _query2 = _query2.Where(x => x.OperatingNO == filter.OperationNo);
            }
            // Both bounds are strict at FromPage, so a card equal to FromPage falls in neither
            // query, and rows with no card number fail both comparisons. Example: FromPage 100 and
            // ToPage 150 put cards below 100 in _query and cards 101 to 150 in _query2. ToPage 0
            // leaves _query2 open above 100.
            _query = _query.Where(x => x.AddingCardNumber < filter.FromPage);
            _query2 = _query2.Where(x => x.AddingCardNumber > filter.FromPage);
            if (filter.ToPage > 0)
            {
                _query = _query.Where(x => x.AddingCardNumber <= filter.ToPage);
                _query2 = _query2.Where(x => x.AddingCardNumber <= filter.ToPage);
            }
            // A filter date counts as set only when it is later than the floor value in this
            // comparison. Each date passes through TimeShefting.TimeShefting.GetLaocalDate before
            // it is compared with ExpireDate.
            if (filter.ExpireDateFrom > new DateTime(1900, 1, 1))
            {
                _query = _query.Where(x => x.ExpireDate >= TimeShefting.TimeShefting.GetLaocalDate(filter.ExpireDateFrom));
                _query2 = _query2.Where(x => x.ExpireDate >= TimeShefting.TimeShefting.GetLaocalDate(filter.ExpireDateFrom));
            }
            if (filter.ExpireDateTo > new DateTime(1900, 1, 1))
            {
                _query = _query.Where(x => x.ExpireDate <= TimeShefting.TimeShefting.GetLaocalDate(filter.ExpireDateTo));
                _query2 = _query2.Where(x => x.ExpireDate <= TimeShefting.TimeShefting.GetLaocalDate(filter.ExpireDateTo));
            }

            // This return comes after the filters are built but before any query runs. The result
            // then holds only the header and category fields.
            if (settings.RawMaterialsWarehouseID == Guid.Empty || settings.PackingWarehouseID == Guid.Empty || settings.ReadyWarehouseID == Guid.Empty)
            {
                return Result;
            }


            // Here the rows come from the selected warehouse rather than the configured
            // raw-materials one. They are loaded whole for in-memory grouping.
            var rawMaterials = await _context.ItemStock
                 .Where(x => x.WarehouseID == filter.WarehouseID)
                .ToListAsync(); // Bring to memory because of external grouping

            // 2. Get all item names
            var itemNames = await _context.Item
                .Select(i => new { i.ID, i.Name,i.No })
                .ToListAsync();

            // 3. Group raw data by ItemID + OperatingNo

            IEnumerable<IGrouping<(Guid ItemID, long OperatingNO), ItemStock>> grouped;

            if (!Result.IsRawOrPAckagingWarehouse)
            {
                grouped = rawMaterials
                                        .GroupBy(x => (x.ItemID, x.OperatingNO ?? 0));
            }
            else
            {
                 grouped = rawMaterials
                                         .GroupBy(x => (x.ItemID, OperatingNO: 0L));
            }

            // 4. Aggregate and join names
            var rawMaterialsDTO = grouped.Select(g =>
            {
                var item = itemNames.FirstOrDefault(i => i.ID == g.Key.ItemID);

                // Only the price survives: Count, Quantity and Value are 0, so the raw totals
                // below are 0. Price is the mean of the group's row prices.
                return new ItemStockDto
                {
                    ItemID = g.Key.ItemID,
                    ItemName = item?.Name,
                    ItemNo = item?.No, // if you have a SKU field
                    OperatingNO = g.Key.OperatingNO,
                    Count = 0,
                    Quantity = 0,
                    Price = g.Average(x => x.Price), // simplistic average
                    Value = 0 * g.Average(x => x.Price)
                };
            }).OrderBy(x => x.OperatingNO).ToList();

            Result.RawMaterials = rawMaterialsDTO;

            ////3. Ready Goods
            var readyGoodsQuery = _context.ItemStock.AsNoTracking()
                .Where(x => x.WarehouseID == filter.WarehouseID );

            // Ready lines leave out purchase returns, sales, POS sales, sales returns and both
            // item vouchers, keeping every other adding type. The page, operation and expiry
            // filters do not apply here.
            readyGoodsQuery = readyGoodsQuery.Where(x => !(x.AddingType == AddingType.PurchaseReturn || x.AddingType == AddingType.Sales || x.AddingType == AddingType.PosSales || x.AddingType == AddingType.SalesReturns || x.AddingType == AddingType.StoreReleaseVoucherForItem || x.AddingType == AddingType.StoreReceiptVoucherForItem));
            if (filter.WarehouseID != Guid.Empty)
            {
                readyGoodsQuery = readyGoodsQuery.Where(x => true);
            }

            if (filter.ItemCategoryID != Guid.Empty)
            {
                readyGoodsQuery = readyGoodsQuery.Where(x => x.Item.CategoryID == filter.ItemCategoryID);
            }
           
            // Category paths are loaded once and reused by every projection below.
            var categoryNames = await GetCategoryFullNames();
            // UnitName takes the unit's Name2, and UnitName2 takes its Name. ToCount temporarily
            // carries the item's UnitFactor, or 0 when no count conversion is asked for or both
            // unit names match. GetCategoryFullName runs on the client as part of the final
            // projection.
            var Select = readyGoodsQuery.AsNoTracking().Select(x => new ItemStockDto
            {
                ItemID = x.ItemID,
                ItemName = x.Item.Name,
                ItemNo = x.Item.No,
                OperatingNO = x.OperatingNO,
                Count = x.Count,
                Quantity = x.Quantity,
                Price = x.Price,
                Value = (x.Quantity * x.Price),
                AddingCardNumber = x.AddingCardNumber,
                MainType = x.MainType,
                UnitName = x.ItemCard.Unit.Name2,
                UnitName2 = x.ItemCard.Unit.Name,
                ToCount = (filter.ToCount == 0 || x.ItemCard.Unit.Name==x.ItemCard.Unit.Name2) ? 0 : x.Item.UnitFactor,
                ToQuantity = filter.ToQuantity,
                ExpireDate = x.ExpireDate,
                ToUnit = filter.ToUnitType == Utilities.UnitType.Second ? x.ItemCard.Unit.Name : x.ItemCard.Unit.Name2,
                ItemCategoryName = GetCategoryFullName(categoryNames, x.Item.CategoryID),
            }).OrderByDescending(x => x.Quantity);
            // Runs the ready query; ToCount and TypeReceived are then set in memory.
            var _items = await Select.ToListAsync();

            foreach (var item in _items)
            {
                // Converts Count into the target unit, rounded to 2 places. Example: Count 25 with
                // UnitFactor 4 gives 6.25; with ToCount 0 it stays 25.
                if (item.ToCount > 0)
                    item.ToCount = Math.Round((item.Count / item.ToCount), 2);
                else
                    item.ToCount = Math.Round(item.Count, 2);


                // Only rows with a card number get a TypeReceived label from GetTypeName.
                if (item.AddingCardNumber != null && !string.IsNullOrEmpty(item.MainType.ToString()))
                {
                    item.TypeReceived = GetTypeName(item.MainType);
                }
            }
            Result.ReadyGoods = _items;
            // Q is never run on its own. It supplies the earlier-card rows to the union below and
            // carries only the fields the pairing needs.
            var Q = _query.Select(x => new ItemStockDto
            {
                MainType = x.MainType,
                AddingCardNumber = x.AddingCardNumber,
                OperatingNO = x.OperatingNO,
                AddingType = x.AddingType,
            });

            // Roll lines keep the price, unit and card data but zero Count, Quantity and Value, so
            // the Roll totals are 0.
            var QQ = _query2.Select(x => new ItemStockDto
            {
                ItemID = x.ItemID,
                ItemName = x.Item.Name,
                ItemNo = x.Item.No,
                OperatingNO = x.OperatingNO,
                Count = 0,
                Quantity = 0,
                Price = x.Price,
                Value = 0 * x.Price,
                AddingCardNumber = x.AddingCardNumber,
                AddingType = x.AddingType,
                MainType = x.MainType,
                ToQuantity = filter.ToQuantity,
                ExpireDate = x.ExpireDate,
                UnitName = x.ItemCard.Unit.Name2,
                UnitName2 = x.ItemCard.Unit.Name,
                ToCount = (filter.ToCount == 0 || x.ItemCard.Unit.Name == x.ItemCard.Unit.Name2) ? 0 : x.Item.UnitFactor,
                ToUnit = filter.ToUnitType == Utilities.UnitType.Second ? x.ItemCard.Unit.Name : x.ItemCard.Unit.Name2,
                ItemCategoryName = GetCategoryFullName(categoryNames, x.Item.CategoryID),
                MainItemAddingID = x.MainItemAddingID,
            });
            var Q2 = await QQ.ToListAsync();
            foreach (var item in Q2)
            {
                // Because Count is 0 here, both branches leave ToCount at 0.
                if (item.ToCount > 0)
                        item.ToCount = Math.Round((item.Count / item.ToCount), 2);
                else
                    item.ToCount = Math.Round(item.Count, 2);

                // For purchase returns, sales, POS sales, sales returns and release vouchers,
                // TotCount sums the Count of every row sharing the same MainItemAddingID. This
                // costs one query per such row. Receipt vouchers are not in this list.
                if ((item.AddingType == AddingType.PurchaseReturn || item.AddingType == AddingType.Sales || item.AddingType == AddingType.PosSales || item.AddingType == AddingType.SalesReturns || item.AddingType == AddingType.StoreReleaseVoucherForItem))
                {
                    item.TotCount = (await _context.ItemStock.Where(x => x.MainItemAddingID == item.MainItemAddingID && x.Item != null).Select(x => new { Count = x.Count }).ToListAsync()).Sum(x=>x.Count);
                }


                if (item.AddingCardNumber != null && !string.IsNullOrEmpty(item.MainType.ToString()))
                {
                    item.TypeReceived = GetTypeName(item.MainType);
                }
            }
            Result.Roll = Q2;

            // Takes warehouse rows with cards before FromPage when either page bound is set. When
            // either date bound is set, it also takes rows expiring on or before ExpireDateFrom.
            // With neither kind of bound set, both branches are false and no row matches.
            var RollReturnQ = _context.ItemStock.Where(x => x.WarehouseID == filter.WarehouseID && (((filter.FromPage != 0 || filter.ToPage != 0) && x.AddingCardNumber < filter.FromPage) || ((filter.ExpireDateFrom != new DateTime(1900, 1, 1) || filter.ExpireDateTo != new DateTime(1900, 1, 1)) && x.ExpireDate <= TimeShefting.TimeShefting.GetLaocalDate(filter.ExpireDateFrom))));
            // The SQL UNION drops rows whose four projected fields coincide, leaving distinct
            // descriptors from both sources.
            var newQuery = Q.Union(RollReturnQ.Select(x => new ItemStockDto
            {
                MainType = x.MainType,
                AddingCardNumber = x.AddingCardNumber,
                OperatingNO = x.OperatingNO,
                AddingType = x.AddingType,
            }));
            var RollReturnData = await RollReturnQ.Select(x => new ItemStockDto
            {
                ItemID = x.ItemID,
                ItemName = x.Item.Name,
                ItemNo = x.Item.No,
                OperatingNO = x.OperatingNO,
                Count = 0,
                Quantity = 0,
                Price = x.Price,
                Value = 0 * x.Price,
                AddingCardNumber = x.AddingCardNumber,
                AddingType = x.AddingType,
                MainType = x.MainType,
                ToQuantity = filter.ToQuantity,
                ExpireDate = x.ExpireDate,
                UnitName = x.ItemCard.Unit.Name2,
                UnitName2 = x.ItemCard.Unit.Name,
                ToCount = (filter.ToCount == 0 || x.ItemCard.Unit.Name == x.ItemCard.Unit.Name2) ? 0 : x.Item.UnitFactor,
                ToUnit = filter.ToUnitType == Utilities.UnitType.Second ? x.ItemCard.Unit.Name : x.ItemCard.Unit.Name2,
                ItemCategoryName = GetCategoryFullName(categoryNames, x.Item.CategoryID),
                TypeReceived = GetTypeName(x.MainType),
            }).ToListAsync();
            // Step 2: Materialize grouped data
            var mainTypes = await newQuery
                .GroupBy(x => x.MainType)
                .Select(g => g.Key)  // Project group key
                .ToListAsync();
            // Step 4: Extract all AddingCardNumber & OperatingNO pairs
            var groupedPairs = await newQuery.GroupBy(x => new { x.AddingCardNumber, x.OperatingNO }
                            ).Where(x => x.Key.AddingCardNumber != null).Select(x => new
                            {
                                AddingCardNumber = (long)x.Key.AddingCardNumber,
                                OperatingNO = x.Key.OperatingNO ?? 0,
                            }).ToListAsync();
            // Step 5: Fetch all relevant item stock rows in memory once
            var lookupGrouped = new HashSet<(long, long)>(
                groupedPairs
                .Select(x => (x.AddingCardNumber, x.OperatingNO))
            );
            // Card and operating-number pairs from the union are collected, with a null operating
            // number counted as 0. Every warehouse row with a card at or below FromPage is then
            // loaded and kept only when its pair is among them. Example: if the union holds card
            // 40 with operation 3, each row here with card 40 and operation 3 joins RollReturn
            // with its real Count and Quantity.
            var relevantStocks = await _context.ItemStock
            .Where(x => x.WarehouseID == filter.WarehouseID && x.AddingCardNumber != null
                        && x.AddingCardNumber <= filter.FromPage)
                        .ToListAsync();

            // Step 6: Filter in memory

            var filteredGrouped = relevantStocks
                .Where(x => lookupGrouped.Contains((x.AddingCardNumber.Value, x.OperatingNO ?? 0)))
                .Select(x => new ItemStockDto
                {
                    ItemID = x.ItemID,
                    ItemName = x.Item.Name,
                    ItemNo = x.Item.No,
                    OperatingNO = x.OperatingNO,
                    Count = x.Count,
                    Quantity = x.Quantity,
                    Price = x.Price,
                    Value = x.Quantity * x.Price,
                    AddingCardNumber = x.AddingCardNumber,
                    AddingType = x.AddingType,
                    MainType = x.MainType,
                    ToQuantity = filter.ToQuantity,
                    ExpireDate = x.ExpireDate,
                    UnitName = x.ItemCard.Unit.Name2,
                    UnitName2 = x.ItemCard.Unit.Name,
                    ToCount = (filter.ToCount == 0 || x.ItemCard.Unit.Name == x.ItemCard.Unit.Name2)? 0 : x.Item.UnitFactor,
                    ToUnit = filter.ToUnitType == Utilities.UnitType.Second ? x.ItemCard.Unit.Name : x.ItemCard.Unit.Name2,
                    ItemCategoryName = GetCategoryFullName(categoryNames, x.Item.CategoryID),
                    TypeReceived = GetTypeName(x.MainType),
                    MainItemAddingID = x.MainItemAddingID,
                }
                ).ToList();
            // Applies the same TotCount rule as the Roll loop, then converts ToCount. Example:
            // Count 12 with UnitFactor 3 gives ToCount 4.
            foreach (var item in filteredGrouped)
            {
                if ((item.AddingType == AddingType.PurchaseReturn || item.AddingType == AddingType.Sales || item.AddingType == AddingType.PosSales || item.AddingType == AddingType.SalesReturns || item.AddingType == AddingType.StoreReleaseVoucherForItem))
                {
                    item.TotCount = (await _context.ItemStock.Where(x => x.MainItemAddingID == item.MainItemAddingID && x.Item != null).Select(x => new { Count = x.Count }).ToListAsync()).Sum(x => x.Count);

                }


                if (item.ToCount > 0)
                    item.ToCount = Math.Round((item.Count / item.ToCount), 2);
                else
                    item.ToCount = Math.Round(item.Count, 2);

            }
            Result.RollReturn = filteredGrouped.ToList();

            // 5. Totals
            Result.SummaryItemStockDto = new SummaryItemStockDto
            {
                RawMaterials = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.RawMaterials.Sum(m => m.Count),
                    TotalQuantity = Result.RawMaterials.Sum(m => m.Quantity),
                    TotalValue = Result.RawMaterials.Sum(m => m.Value)
                },
                PackagingMaterials = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.PackagingMaterials.Sum(m => m.Count),
                    TotalQuantity = Result.PackagingMaterials.Sum(m => m.Quantity),
                    TotalValue = Result.PackagingMaterials.Sum(m => m.Value)
                },
                ReadyGoods = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.ReadyGoods.Sum(m => m.Count),
                    TotalQuantity = Result.ReadyGoods.Sum(m => m.Quantity),
                    TotalValue = Result.ReadyGoods.Sum(m => m.Value)
                },
                Roll = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.Roll.Sum(m => m.Count),
                    TotalQuantity = Result.Roll.Sum(m => m.Quantity),
                    TotalValue = Result.Roll.Sum(m => m.Value)
                },
                RollReturn = new SummaryItemStockDTO1
                {
                    TotalPackages = Result.RollReturn.Sum(m => m.Count),
                    TotalQuantity = Result.RollReturn.Sum(m => m.Quantity),
                    TotalValue = Result.RollReturn.Sum(m => m.Value)
                }
            };

            // Raw and Roll totals are 0 because their lines carry zeroed amounts, while the
            // ReadyGoods and RollReturn totals carry real ones.
            return Result;
        }
        /// <summary>
        /// Maps four ItemType values to fixed Arabic labels used as TypeReceived; any other value
        /// gives an empty string.
        /// </summary>
        private static string GetTypeName(ItemType type)
        {
            switch (type)
            {
                case ItemType.Use:
                    return "مواد خام";
                case ItemType.Product:
                    return "مواد تعبئة";
                case ItemType.Serves:
                    return "مواد جاهزه";
                case ItemType.oily:
                    return "هالك";
                default:
                    break;
            }
            return "";
        }
        /// <summary>
        /// Lists the distinct items that hold any stock row, at any quantity, in the configured
        /// raw-materials warehouse (Type 2) and the ready warehouse (Type 1), raw first. An item in
        /// both warehouses appears twice, once per Type, and OperatingNO is always 0. Requires a
        /// Setting row.
        /// </summary>
        public async Task<List<ItemStockGroupedDTO>> GetItemStockGroupedByWarehouse()
        {
            var setting = await _context.Setting
         .Select(x => new { x.RawMaterialsWarehouseID, x.PackingWarehouseID, x.ReadyWarehouseID })
         .FirstOrDefaultAsync();

            // Get item IDs from warehouses
            var readyProductIds = await _context.ItemStock
                .Where(x => x.WarehouseID == setting.ReadyWarehouseID)
                .Select(x => x.ItemID)
                .Distinct()
                .ToListAsync();

            var rawMaterialIds = await _context.ItemStock
                .Where(x => x.WarehouseID == setting.RawMaterialsWarehouseID)
                .Select(x => x.ItemID)
                .Distinct()
                .ToListAsync();
            // Then, filter the items by matching IDs
            var readyProductItems = await _context.Item.AsNoTracking()
                .Where(x => readyProductIds.Contains(x.ID))
                .Select(x => new ItemStockGroupedDTO
                {
                    ID = x.ID,
                    Name = x.Name,
                    OperatingNO = 0,
                    Type = 1 // ready
                })
                .ToListAsync();

            var rawMaterialItems = await _context.Item.AsNoTracking()
                .Where(x => rawMaterialIds.Contains(x.ID))
                .Select(x => new ItemStockGroupedDTO
                {
                    ID = x.ID,
                    Name = x.Name,
                    OperatingNO = 0,
                    Type = 2 // raw
                })
                .ToListAsync();

            var result = rawMaterialItems
                        .Concat(readyProductItems)
                        .ToList();

            return result;
        }

        /// <summary>
        /// A missing warehouse/item/operating-number row is created and saved with zero stock
        /// before the change is applied.
        /// </summary>
        public async Task UpdateStockStandard(Guid warehouseId, Guid itemId, long operatingNo, decimal quantity, decimal count, bool isMinus)
        {
            // 1. Find the stock row
            var stock = await _context.ItemStock
                .FirstOrDefaultAsync(x => x.WarehouseID == warehouseId
                                       && x.ItemID == itemId
                                       && x.OperatingNO == operatingNo);

            // The new row starts as MainType Serves with zero quantity, count and price. It is
            // saved on its own before the change is applied, so if the negative check below
            // throws, the zero row remains in the database.
            if (stock == null)
            {
                var newStock = new ItemStock
                {
                    WarehouseID = warehouseId,
                    ItemID = itemId,
                    Quantity = 0,
                    Count = 0,
                    OperatingNO = operatingNo,
                    MainType = DomainServices.Entities.Spinning.ItemType.Serves,
                    Price = 0,
                    StartQuantity=0,
                    StartCount=0

                };

                _context.ItemStock.Add(newStock);
                await _context.SaveChangesAsync();

                // Set the reference to the new stock and proceed
                stock = newStock;

            }

            // 2. Adjust quantity
            var newQuantity = isMinus
                ? stock.Quantity - quantity
                : stock.Quantity + quantity;
            // Quantity and count are both checked before anything is assigned, so a rejected
            // change leaves the row's values as they were. Example: Quantity 10 and Count 2, with
            // isMinus, quantity 4 and count 3, give 6 and -1, which throws.
            var newCount = isMinus
                ? stock.Count - count
                : stock.Count + count;

            // Optional: prevent negative stock
            if (newQuantity < 0 || newCount < 0)
                throw new ApplicationException("Stock quantity cannot go below zero.");

            // 3. Apply changes
            stock.Quantity = newQuantity;
            stock.Count = newCount;


             // Update marks the whole row as modified, and each call ends with its own save.
             _context.ItemStock.Update(stock);
             await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Uses the same lookup, create-on-miss with its separate save, signed change and negative
        /// check as UpdateStockStandard; only the exception text differs.
        /// </summary>
        public async Task UpdateStockTransparent(Guid warehouseId, Guid itemId, long operatingNo, decimal quantity, decimal count, bool isMinus)
        {
            // 1. Find the stock row
            var stock = await _context.ItemStock
                .FirstOrDefaultAsync(x => x.WarehouseID == warehouseId
                                       && x.ItemID == itemId
                                       && x.OperatingNO == operatingNo);

            if (stock == null)
            {
                var newStock = new ItemStock
                {
                    WarehouseID = warehouseId,
                    ItemID = itemId,
                    Quantity = 0,
                    Count = 0,
                    OperatingNO = operatingNo,
                    MainType = DomainServices.Entities.Spinning.ItemType.Serves,
                    Price = 0,
                    StartQuantity = 0,
                    StartCount = 0

                };

                _context.ItemStock.Add(newStock);
                await _context.SaveChangesAsync();

                // Set the reference to the new stock and proceed
                stock = newStock;

            }

            // 2. Adjust quantity
            var newQuantity = isMinus
                ? stock.Quantity - quantity
                : stock.Quantity + quantity;
            var newCount = isMinus
                ? stock.Count - count
                : stock.Count + count;

            // Optional: prevent negative stock
            if ((newQuantity < 0 || newCount < 0))
                throw new ApplicationException("Stock quantity cannot go below zero. The current stock quantity does not allow for this operation.");

            // 3. Apply changes
            stock.Quantity = newQuantity;
            stock.Count = newCount;



            _context.ItemStock.Update(stock);
            await _context.SaveChangesAsync();
        }


        /// <summary>
        /// Quantity moves by inputQty minus outputQty. Count is always reduced first, and the check
        /// runs on that reduced value.
        /// </summary>
        public async Task UpdateStockManufacturing(Guid warehouseId, Guid itemId, long operatingNo, decimal inputQty, decimal outputQty, decimal count, bool isReverse)
        {
            // 1. Find the stock row
            var stock = await _context.ItemStock
                .FirstOrDefaultAsync(x => x.WarehouseID == warehouseId
                                       && x.ItemID == itemId
                                       && x.OperatingNO == operatingNo);

            // A missing row is created and saved first, as in UpdateStockStandard.
            if (stock == null)
            {
                var newStock = new ItemStock
                {
                    WarehouseID = warehouseId,
                    ItemID = itemId,
                    Quantity = 0,
                    Count = 0,
                    OperatingNO = operatingNo,
                    MainType = DomainServices.Entities.Spinning.ItemType.Serves,
                    Price = 0,
                    StartQuantity = 0,
                    StartCount = 0

                };

                _context.ItemStock.Add(newStock);
                await _context.SaveChangesAsync();

                // Set the reference to the new stock and proceed
                stock = newStock;

            }

            // 2. Adjust quantity
            var newQuantity = stock.Quantity + inputQty - outputQty;
            var newCount = stock.Count - count;

            // Optional: prevent negative stock
            if (newQuantity < 0 || newCount < 0)
                throw new ApplicationException("Stock quantity cannot go below zero.");

            // 3. Apply changes
            stock.Quantity = newQuantity;
            stock.Count = newCount;
            // With isReverse, count is added back after the check, so the row's count ends
            // unchanged but must still cover count. Example: Quantity 10, Count 5, inputQty 3,
            // outputQty 8 and count 2 give 5 and 3, or 5 and 5 with isReverse. With Count 1 and
            // count 2, it throws either way.
            if (isReverse)
                stock.Count = stock.Count + count;


            _context.ItemStock.Update(stock);
            await _context.SaveChangesAsync();
        }


        /// <summary>
        /// Maps every category ID to its path from the root, joined by "/", from a single load of
        /// ItemCategory. Example: Cheese under Dairy under Food gives "Food/Dairy/Cheese".
        /// </summary>
        private async Task<Dictionary<Guid, string>> GetCategoryFullNames()
        {
            var categoryLookup = (await _context.ItemCategory.AsNoTracking().ToListAsync()).ToDictionary(c => c.ID);
            var result = new Dictionary<Guid, string>();
            foreach (var id in categoryLookup.Keys)
            {
                var nameBuilder = new List<string>();
                Guid? currentId = id;
                // Each step prepends the current name and moves to its parent. A ParentID that is
                // null or missing from the table ends the walk at that point.
                while (currentId.HasValue && categoryLookup.TryGetValue(currentId.Value, out var category))
                {
                    nameBuilder.Insert(0, category.Name);
                    currentId = category.ParentID;
                }
                result[id] = string.Join("/", nameBuilder);
            }
            return result;
        }

        /// <summary>
        /// A null or unknown ID gives an empty string rather than an error.
        /// </summary>
        private static string GetCategoryFullName(Dictionary<Guid, string> categoryNames, Guid? categoryId)
        {
            return categoryId.HasValue && categoryNames.TryGetValue(categoryId.Value, out var name) ? name : string.Empty;
        }
    }
}
