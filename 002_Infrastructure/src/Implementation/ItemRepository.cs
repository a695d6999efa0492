/*
 * Reads item data through the inherited EF Core `_context` and returns it in several shapes: a
 * combined category/item tree, lookup and search lists, item details with barcodes, the next item
 * number for a category, and an item movement statement. The search methods filter and project in
 * the database. They then match the search text with `ArSearch` in memory and keep at most 25
 * rows. The statement method collects movement rows from invoices, stock adjustments, stock
 * optimizations, order permissions and approved manufacturing request lists, and sorts them by
 * date. It then keeps a running balance that starts from the opening balance
 * `GetOldBalanceForStatment` computes for the days before the range.
 */
using DomainServices.Dto;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using DomainServices.Interface.General;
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
        /// <summary>
        /// Setting repository passed in through the constructor and held for the lifetime of this
        /// repository instance.
        /// </summary>
        private readonly ISettingRepository _SettingRepository;
        /// <summary>
        /// The context goes to RepositoryBase, which exposes it as `_context` and backs
        /// `GetQueryable()` in the methods below.
        /// </summary>
        public ItemRepository(AppDbContext context, ISettingRepository settingRepository) : base(context)
        {
            _SettingRepository = settingRepository;
        }
        /// <summary>
        /// Builds one flat list that a client can assemble into a tree by `ParentId`: items point
        /// to their category, and categories point to their parent category.
        /// </summary>
        public async Task<List<ItemTreeDTO>> GetItemTree()
        {
            // Items get Typetree "1" and categories "0", so the string sort puts every category
            // before every item, and ParentId orders rows within each group. TypeName maps the
            // four listed ItemType values to Arabic labels and any other value to an empty string.
            // Both projections must have identical shape for the Concat to be translated as a
            // single SQL UNION ALL.
            return await _context.Item.Select(x => new ItemTreeDTO
            {
                ParentId = x.CategoryID,
                ID = x.ID,
                NO = x.No,
                Name = x.Name,
                Type = (int)x.Type,
                Typetree = "1",
                TypeName = x.Type ==
ItemType.RawMaterials?"مواد خام":x.Type ==
ItemType.PackingMaterials?"مواد تعبئة":x.Type ==
ItemType.ReadyMadeMaterials?"مواد جاهزه":x.Type ==
ItemType.Perished?"هالك":""



            }).Concat(_context.ItemCategory.Select(x => new ItemTreeDTO
            {
                ParentId = x.ParentID,
                ID = x.ID,
                NO = x.No,
                Name = x.Name,
                Type = (int)x.Type,
                Typetree = "0",
                TypeName = x.Type ==
ItemType.RawMaterials ? "مواد خام" : x.Type ==
ItemType.PackingMaterials ? "مواد تعبئة" : x.Type ==
ItemType.ReadyMadeMaterials ? "مواد جاهزه" : x.Type ==
ItemType.Perished ? "هالك" : ""
            })).OrderBy(x => x.Typetree).ThenBy(x => x.ParentId).ToListAsync();
        }

        /// <summary>
        /// Returns only ID and Name of items in the given category; an unknown or empty category
        /// yields an empty list.
        /// </summary>
        public async Task<List<ItemListByCategoryDTO>> GetItemListByCategory(Guid CategrotyID)
        {
            // `GetQueryable()` comes from RepositoryBase, so any filtering it applies also applies
            // here, unlike the methods that read `_context.Item` directly.
            return await GetQueryable().Where(x=> x.CategoryID == CategrotyID).Select(x => new ItemListByCategoryDTO()
            {
                ID=x.ID,
                Name=x.Name,
            }).ToListAsync();
        }

        /// <summary>
        /// Builds, without executing, a query of the quantity-weighted average purchase price per
        /// item, converted by each header's CurrencyEqual and rounded to 2 decimals.
        /// Purchase-return lines are left out.
        /// </summary>
        public IQueryable<LastPriceItemDTO> GetAveragePriceItem()
        {
            try
            {

                // Example: item A has lines of 2 at 10 and 3 at 20, both with CurrencyEqual 1, so
                // Total sums to 20 + 60 = 80 and Quantity to 5, giving LastPrice 16. A group whose
                // quantities sum to 0 gets 0 rather than a division by zero.
                var query = _context.MainInvoiceLine_InPuts.Where(x => x.Header.Type != MainInvoiceType_Input.PurchaseReturn).Include(x => x.Header).Select(x =>
                    new
                    {
                        x.ItemID,
                        x.Quantity,
                        Total = (x.PriceAfterDiscount * x.Quantity) * x.Header.CurrencyEqual
                    }).GroupBy(line => line. ItemID) // تجميع البيانات بناءً على ItemID
                .Select(group => new LastPriceItemDTO()
                {
                    ItemID = group.Key, // ItemID
                    LastPrice = group.Sum(g => g.Quantity) == 0
                        ? 0
                        : Math.Round(group.Sum(g => g.Total) / group.Sum(g => g.Quantity), 2) // حساب LastPrice
                });

                // The IQueryable is returned unexecuted, so callers can compose or join it further
                // before it reaches the database.
                return query;
            }
            catch (Exception ex)
            {

                // If building the query throws, callers receive null instead of a query and must
                // check for it.
                return null;
            }

        }
        /// <summary>
        /// Returns up to 25 items for a picker. When LotID is given, only the lot's product is
        /// returned and the other filters are skipped. Otherwise items are filtered by category and
        /// optional types, then matched against `search` by name or number. When
        /// showJustItemsHaveBalance is false, Balance is -1 and no inventory sum is computed.
        /// `search` must be non-null, because it is lowered before matching.
        /// </summary>
        public async Task<List<ItemSearchListDTO>> ItemSearchListFromStoreInventory(string search,
  List<ItemType> itemType, Guid? LotID, Guid? WarehouseID, Guid? CategoryID, bool showJustItemsHaveBalance)
        {
            try
            {
                // Assigned only on the non-lot path, after the early return for a lot.
                IQueryable<Item> itemsQuery;

                // Filter by LotID if provided
                if (LotID != null)
                {
                    // FindAsync checks tracked entities first and queries the database only when
                    // the lot is not already tracked.
                    var lot = await _context.Lots.FindAsync(LotID);
                    // An unknown lot ID gives an empty list, not an error.
                    if (lot == null)
                        return new List<ItemSearchListDTO>();

                    // The item is matched through the lot's ProductID. A missing product also ends
                    // in an empty list.
                    var item = await GetQueryable()
                        .FirstOrDefaultAsync(x => x.ID == lot.ProductID);

                    // This path returns at most one row and ignores search, itemType and
                    // CategoryID.
                    return item != null
                        ? new List<ItemSearchListDTO>
                        {
                        new ItemSearchListDTO
                        {
                            // Balance sums StoreInventory rows for this item in WarehouseID only;
                            // when WarehouseID is null the comparison matches no store rows.
                            ID = item.ID,
                            No = item.No,
                            Name = item.Name,
                            Type = item.Type,
                            CategoryID = item.CategoryID,
                            Balance = showJustItemsHaveBalance
                                ? _context.StoreInventory
                                    .Where(x => x.ItemID == item.ID && x.StoreID == WarehouseID)
                                    .Sum(x => x.Balance)
                                : -1
                        }
                        }
                        : new List<ItemSearchListDTO>();
                }

                // Filter by CategoryID
                itemsQuery = GetQueryable().Where(x => x.CategoryID == CategoryID);

                // Filter include Items are type in parameter
                if (itemType != null && itemType.Count > 0)
                {
                    // An empty or null type list means no type filter. `Contains` on the list
                    // becomes a SQL IN over the listed types.
                    itemsQuery = itemsQuery.Where(x => itemType.Contains(x.Type));
                }

                // Get data from DataBase
                var itemsQueryData = await itemsQuery.Select(x => new ItemSearchListDTO
                {
                    ID = x.ID,
                    No = x.No,
                    Name = x.Name,
                    Type = x.Type,
                    CategoryID = x.CategoryID,
                    Balance = showJustItemsHaveBalance
                        ? _context.StoreInventory
                            .Where(s => s.ItemID == x.ID && s.StoreID == WarehouseID)
                            .Sum(s => s.Balance)
                        : -1
                }).ToListAsync();

                // Filter by search in rame or No and take the first 25
                itemsQueryData = itemsQueryData.Where(x => search.ToLower().ArSearch(x.Name))
                                                        .Concat(itemsQueryData.Where(x => search.ToLower().ArSearch(x.No.ToString())))
                                                        .Distinct().Take(25).ToList();

                // Matching runs in memory over every item loaded for the category. Name matches
                // come first and number matches follow, then Distinct drops repeats as
                // ItemSearchListDTO equality defines them, and Take keeps the first 25 in that
                // order.
                return itemsQueryData;
            }
            catch (Exception e)
            {
                // Rethrows the caught exception unchanged, so callers see the original exception
                // and stack trace.
                throw;
            }
        }
        /// <summary>
        /// Loads pricing, unit, expiry and barcode data for the requested item IDs in one query.
        /// IDs that match no item are skipped. An empty ID list returns an empty list.
        /// </summary>
        public async Task<List<ItemData>> GetItemsDataWithBarcodes(List<Guid> ItemsID)
        {
            // Barcodes come from a nested projection of the ItemBarcodes navigation, so no Include
            // is needed. Rows are ordered by ItemType descending, and the order within one type is
            // whatever the database returns.
            var query = await _context.Item.Where(x => ItemsID.Contains(x.ID)).Select(x => new ItemData()
            {
                ItemName = x.Name, ItemCategoryName = x.Category.Name, ItemUnit = x.Unit,
                SellPrice = x.SellPrice,
                SalesPriceType = x.SalesPriceType,
                TaxeRate = x.TaxeRate,
                ItemID = x.ID,
                ItemType = x.Type,
                UnitCategory = x.UnitCategory,
                SecondaryUnitId = x.SecondaryUnitId,
                SecondarSalesPricey = x.SecondarSalesPricey,
                SecondarTaxeRate = x.SecondarTaxeRate,
                SecondarSalesPriceType = x.SecondarSalesPriceType,
                MaxExpirationDate = x.MaxExpirationDate,
                MinExpirationDate = x.MinExpirationDate,
                SecondarUnitRate = x.SecondarUnitRate,
                IsItemWithoutExpiryDate = x.IsItemWithoutExpiryDate,
                Note = x.Note,
                ItemBarcodes = x.ItemBarcodes.Select(b => new ItemData.ItemBarcodesData
                {
                    ID = b.ID,
                    Barcode = b.Barcode,
                    BarcodeType = b.BarcodeType,
                    SecondarUnit = b.SecondarUnit,
                    Price = b.Price,
                    AutoNumber = b.AutoNumber,
                    Kind = b.Kind,
                    isActive = b.isActive,
                    WeightFrom = b.WeightFrom,
                    WeightTo = b.WeightTo
                }).ToList(),
                CurrentMinSellPrice = x.CurrentMinSellPrice

            }).OrderByDescending(x=>x.ItemType).ToListAsync();
            // The result holds projected DTOs only, so nothing is tracked by the context.
            return query;
        }

        /// <summary>
        /// Combines two sources into one picker list. The first is lot inventory rows in
        /// WarehouseId with a non-zero balance. The second is every item in one fixed category,
        /// with LotId set to WarehouseId, LotName "1" and, when balance is requested, the item's
        /// StoreInventory balance in that warehouse. The outer Select re-projects the union and
        /// sets Balance to -1 again when ShowJustItemsHaveBalance is false. Text matching then runs
        /// in memory on "LotName Name" or "LotName No" and keeps the first 25 rows. `search` must
        /// be non-null.
        /// </summary>
        public async Task<List<ItemSearchListDTO_LotItem>> ItemSearchListInLotInventory(Guid WarehouseId, string search,
                List<ItemType> itemType, bool ShowJustItemsHaveBalance)
        {
            // Filter Data By search
            var ItemAndLotQuery = _context.LotInventories.Include(x => x.Item).Where(x => x.StoreID == WarehouseId
             && x.Balance != 0).Select(x => new ItemSearchListDTO_LotItem
             {
                 ID = x.ID,
                 No = x.No,
                 ItemID = x.ItemID,
                 Name = x.Item.Name,
                 CurrentMinSellPrice = x.Item.CurrentMinSellPrice,
                 SellPrice = x.Item.SellPrice,
                 Type = x.Item.Type,
                 LotId = x.LotId,
                 LotName = x.Lot.Name,
                 Balance = ShowJustItemsHaveBalance ? x.Balance : -1
             }).Concat(_context.Item.Where(x => x.CategoryID == Guid.Parse("20000000-0000-0000-0000-000000000000")).Select(x => new ItemSearchListDTO_LotItem
             {
                 ID = x.ID,
                 No = x.No,
                 ItemID = x.ID,
                 Name = x.Name,
                 CurrentMinSellPrice = x.CurrentMinSellPrice,
                 SellPrice = x.SellPrice,
                 Type = x.Type,
                 LotId = WarehouseId,
                 LotName = "1",
                 Balance = ShowJustItemsHaveBalance ? x.StoreInventories.Where(x => x.StoreID == WarehouseId).Sum(x => x.Balance) : -1
             })).Select(x => new ItemSearchListDTO_LotItem
             {
                 ID = x.ID,
                 No = x.No,
                 ItemID = x.ItemID,
                 Name = x.Name,
                 CurrentMinSellPrice = x.CurrentMinSellPrice,
                 SellPrice = x.SellPrice,
                 Type = x.Type,
                 LotId = x.LotId,
                 LotName = x.LotName,
                 Balance = ShowJustItemsHaveBalance ? x.Balance : -1
             });

            // Filter include Items are type in parameter
            if (itemType != null && itemType.Count > 0 && itemType.Contains(ItemType.Raw))
            {
                // The type list only matters when it contains ItemType.Raw, and then the result is
                // narrowed to Raw rows alone. Lists without Raw, empty lists and null apply no
                // type filter at all.
                ItemAndLotQuery = ItemAndLotQuery.Where(x => x.Type == ItemType.Raw);

            }

            // Get data from DataBase
            var lotInventoriesData = await ItemAndLotQuery.ToListAsync();

            // Filter by search in rame or No and take 25 
            lotInventoriesData = lotInventoriesData.Where(x => search.ToLower().ArSearch($"{x.LotName.ToLower()} {x.Name}")
                                    || search.ToLower().ArSearch($"{x.LotName.ToLower()} {x.No}")).Take(25).ToList();

            // Return Data
            return lotInventoriesData;


        }

        /// <summary>
        /// Proposes the next item number for a category. Example: category No 12 with no items
        /// gives "12" + "001" = 12001. If the category has items whose highest No is 12007, the
        /// result is 12008.
        /// </summary>
        public async Task<long> GetNo(Guid CategoryID)
        {
            // An unknown category ID falls back to 1, so the first number becomes 1001.
            long CategoryNo = _context.ItemCategory.Find(CategoryID)?.No ?? 1;
            // AsNoTracking because this only reads a flag and a maximum, and no entities need
            // tracking.
            if (! await _context.Item.AsNoTracking().AnyAsync(x=>x.CategoryID== CategoryID))
            {
                // The string concatenation places the category number in front of a three-digit
                // sequence starting at 001.
                return  Convert.ToInt64($"{CategoryNo}001");
            }
            // The maximum runs in the database over this category's items, and IsNull(1) is
            // applied to it before adding 1.
            return  _context.Item.AsNoTracking().Where(x => x.CategoryID == CategoryID).Max(x => x.No).IsNull(1) + 1;
        }
        /// <summary>
        /// Returns every item name, including duplicates, in database order.
        /// </summary>
        public async Task<List<string>> GetNameList()
        {
            // Only the Name column is selected, so no full entities are loaded.
            return await _context.Item.Select(x => x.Name).ToListAsync();
        }

        /// <summary>
        /// Computes an item's opening balance as of the start of FromDate's day by summing earlier
        /// movements from several document sources. Inflow invoice lines, order permissions and
        /// approved manufacturing request lines are added, and outflow invoice lines are
        /// subtracted. Adjustment and optimization lines are added under the rule chosen at the
        /// end. Apart from the Transfer inflow clause, no query here filters by WarehouseID; the
        /// warehouse only chooses the summing branch.
        /// </summary>
        private async Task<decimal> GetOldBalanceForStatment(DateTime FromDate, Guid ItemID, Guid WarehouseID)
        {
            // Truncating to midnight makes every `< FromDate` test exclude the whole start day,
            // which the statement's own rows then cover.
            FromDate = FromDate.Date;
            // Inflow invoices: Purchase, Sales_Return, Actual_Balance, Input_Stock, and Transfers
            // into WarehouseID. For Input_Stock and Actual_Balance lines the moved quantity is
            // QuantityInStock − Quantity. For example, 50 in stock with 42 recorded gives 8.
            var From = await _context.MainInvoice_InPuts.Where(x => x.Date < FromDate
                   && ((int)x.Type == (int)MainInvoiceType.Purchase || (int)x.Type == (int)MainInvoiceType.Sales_Return || (int)x.Type == (int)MainInvoiceType.Actual_Balance
                   || (int)x.Type == (int)MainInvoiceType.Input_Stock || ((int)x.Type == (int)MainInvoiceType.Transfer && x.ToStoreID == WarehouseID)))
                   .SelectMany(x => x.mainInvoiceLine_InPuts).Where(x => x.ItemID == ItemID)
                   .Select(x => new { Quantity = ((int)x.Header.Type == (int)MainInvoiceType.Input_Stock || (int)x.Header.Type == (int)MainInvoiceType.Actual_Balance) ? x.QuantityInStock - x.Quantity : x.Quantity }).ToListAsync();
            // A stock adjustment line counts as +Quantity when isAdd is false and −Quantity when
            // it is true. IsInStack and PermissionDate are kept for the date rule applied in the
            // default-warehouse branch.
            var FromStockAdjustment = await _context.StockAdjustments
                 .Where(x => x.date.Date < FromDate)
                   .SelectMany(x => x.StockAdjustmentLine).Where(x => x.ItemID == ItemID)
                 .Select(x => new { Quantity = !x.isAdd ? x.Quantity : -x.Quantity, IsInStack = x.Header.IsInStockAdjustment, x.Header.PermissionDate }).ToListAsync();

            // Optimization lines are added to the same list with the same quantity rule as inflow
            // invoices. Their PermissionDate is null, so the nullable properties give both
            // anonymous types the same shape, which AddRange requires.
            FromStockAdjustment.AddRange(await _context.stockOptimizations
                  .Where(x => x.date.Date < FromDate)
                  .SelectMany(x => x.mainInvoiceLine_InPuts).Where(x => x.ItemID == ItemID)
                  .Select(x => new
                  {
                      Quantity = ((int)x.Header.DocType ==
                (int)MainInvoiceType.Input_Stock || (int)x.Header.DocType ==
                (int)MainInvoiceType.Actual_Balance) ? x.QuantityInStock - x.Quantity : x.Quantity,
                      IsInStack = x.Header.IsInStockAdjustment,
                      PermissionDate =(DateTime?) null
                  }).ToListAsync());

            // Outflow invoices: Sales, Purchase_Return and all Transfers, for any store. These
            // sums are subtracted below.
            var FromTo = await _context.MainInvoice_InPuts.Where(x => x.Date < FromDate && ((int)x.Type == (int)MainInvoiceType.Sales || (int)x.Type == (int)MainInvoiceType.Purchase_Return || (int)x.Type == (int)MainInvoiceType.Transfer))
                .SelectMany(x => x.mainInvoiceLine_InPuts).Where(x => x.ItemID == ItemID)
                .Select(x => new { Quantity = x.Quantity }).ToListAsync();
            // Only permissions whose source behaves as a Request are counted.
            var FormOrder = await _context.Permissions_S.Where(x => x.date.Date < FromDate && x.Src.ObjectBehavior == DomainServices.Entities.Sales.ObjectBehavior.Request)
                   .SelectMany(x => x.PermissionItems).Where(x => x.ItemID == ItemID)
                   .Select(x => new { Quantity = x.Quantity }).ToListAsync();

            // Only manufacturing request lists with IsFinaleApprove true are counted.
            var FormReqListForManfucturingOrders = await _context.RequestListForManfucturingOrders.Where(x => x.PermissionDate.Date < FromDate && x.IsFinaleApprove == true)
                .SelectMany(x => x.RequestListForManfucturingOrderItems).Where(x => x.ItemID == ItemID)
                .Select(x => new { Quantity = x.Quantity }).ToListAsync();





            // An empty Guid means no warehouse was chosen.
            if (WarehouseID == default(Guid))
            {
                // Worked example: inflows 100, adjustments 3, orders 10, requests 5 and outflows
                // 40 give 78. An adjustment flagged IsInStack counts only if its PermissionDate is
                // before FromDate. A null PermissionDate compares as false, so every optimization
                // line flagged IsInStack adds 0 here.
                return From.Sum(x => x.Quantity) +
                    FromStockAdjustment.Sum(x => x.IsInStack ? x.PermissionDate < FromDate ? x.Quantity : 0 : x.Quantity)
                    + FormOrder.Sum(x => x.Quantity) + FormReqListForManfucturingOrders.Sum(x => x.Quantity) - FromTo.Sum(x => x.Quantity);

            }

            else
            {
                // The same invoice, order and request totals as the other branch.
                var from = From.Sum(x => x.Quantity)+ FormOrder.Sum(x => x.Quantity) + FormReqListForManfucturingOrders.Sum(x => x.Quantity) - FromTo.Sum(x => x.Quantity);
                // Both arms of this conditional yield x.Quantity, so every adjustment and
                // optimization line counts regardless of IsInStack or PermissionDate.
                var fromStackAJ = FromStockAdjustment.Sum(x => x.IsInStack ? x.Quantity : x.Quantity);
                // Adds the two partial sums to give the opening balance returned for a selected
                // warehouse.
                return from + fromStackAJ;

            }

        }

        /// <summary>
        /// Builds a dated movement statement for one item between Filter.FromDate and
        /// Filter.ToDate, one page of up to 1000 rows. FromDate and ToDate must have values,
        /// because the code reads `.Value` on them. All queries run before the balance pass, which
        /// runs in memory over the full date-sorted list.
        /// </summary>
        public async Task<List<ItemStatmentDTO>> GetItemStatmentFromStores(ItemStatmentFilter Filter)
        {
            // Item and store are read once and embedded in every projection for ItemName,
            // ToWarehouse and FromWarehouse. Both may be null when the IDs do not exist.
            var item = await _context.Item.AsNoTracking().SingleOrDefaultAsync(x => x.ID == Filter.ItemID);
            // With no warehouse selected, this lookup finds no store, and the store name columns
            // then depend on a null store.
            var store = await _context.Stores.AsNoTracking().SingleOrDefaultAsync(x => x.ID == Filter.WarehouseID);

            // Unit names are resolved once and copied into every row rather than joined per line.
            string ItemUnitName = _context.Units.Find(item?.UnitId)?.Name, SecondeUnitName = _context.Units.Find(item?.SecondaryUnitId)?.Name;

            // Invoice lines of both inflow and outflow types in the range that touch the warehouse
            // as source or destination, or all lines when no warehouse is chosen. FromWarehouse is
            // "Pur" for Input_Stock, Actual_Balance and Transfer, the client for Sales_Return,
            // otherwise the store. ToWarehouse is the store for those inflow types, otherwise the
            // client. TotalCost is the moved quantity times PriceAfterDiscount.
            var mainInvoice = await _context.MainInvoice_InPuts.Where(x => x.Date >= Filter.FromDate && x.Date <= Filter.ToDate
                                                                                 && ((int)x.Type == (int)MainInvoiceType.Purchase || (int)x.Type == (int)MainInvoiceType.Sales_Return || (int)x.Type == (int)MainInvoiceType.Actual_Balance
                                                                || (int)x.Type == (int)MainInvoiceType.Input_Stock || (int)x.Type == (int)MainInvoiceType.Transfer
                                                                || (int)x.Type == (int)MainInvoiceType.Sales || (int)x.Type == (int)MainInvoiceType.Purchase_Return))
                                                                .SelectMany(x => x.mainInvoiceLine_InPuts).Where(x => x.ItemID == Filter.ItemID && (Filter.WarehouseID == default || x.Header.StoreID == Filter.WarehouseID
                                                                 || x.Header.ToStoreID == Filter.WarehouseID))
                                                                .Select(x => new ItemStatmentDTO
                                                                {
                                                                    PriceAfterDiscount = x.PriceAfterDiscount,
                                                                    Date = x.Header.Date,
                                                                    LotID = x.LotID,
                                                                    UnitRate = x.UnitRate,
                                                                    SecondaryQty = x.SecondaryQty,
                                                                    IsSecondary = x.IsSecondary,
                                                                    ItemID = x.ItemID,
                                                                    ItemName = item.Name,
                                                                    Quantity = ((int)x.Header.Type == (int)MainInvoiceType.Input_Stock || (int)x.Header.Type == (int)MainInvoiceType.Actual_Balance) ? x.QuantityInStock - x.Quantity : x.Quantity,
                                                                    DocNo = x.Header.No.ToString(),
                                                                    FromWarehouse = ((int)x.Header.Type == (int)MainInvoiceType.Input_Stock || (int)x.Header.Type == (int)MainInvoiceType.Actual_Balance || (int)x.Header.Type == (int)MainInvoiceType.Transfer) ? "Pur" : (int)x.Header.Type == (int)MainInvoiceType.Sales_Return ? $"{x.Header.Client.Name}" : $"{store.Name}",
                                                                    ToWarehouse = ((int)x.Header.Type == (int)MainInvoiceType.Input_Stock || (int)x.Header.Type == (int)MainInvoiceType.Actual_Balance || (int)x.Header.Type == (int)MainInvoiceType.Transfer) ? $"{store.Name}" : (int)x.Header.Type == (int)MainInvoiceType.Sales_Return ? $"{store.Name}" : $"{x.Header.Client.Name}",
                                                                    Balance = 0,
                                                                    TotalCost = (((int)x.Header.Type == (int)MainInvoiceType.Input_Stock || (int)x.Header.Type == (int)MainInvoiceType.Actual_Balance) ? x.QuantityInStock - x.Quantity : x.Quantity) * x.PriceAfterDiscount,
                                                                    IsInStockAdjustment = false,
                                                                    MainInvoiceHeaderID = x.HeaderID,
                                                                    DocName = x.Header.Type.GetDisplayName().ToUpper(),
                                                                    DocType = (int)x.Header.Type,
                                                                    ItemUnitName = ItemUnitName,
                                                                    SecondeUnitName = SecondeUnitName
                                                                }).ToListAsync();

            // Stock adjustment lines in the range, filtered by store only when one is chosen. The
            // quantity sign follows isAdd as in the opening balance. The Arabic labels mark
            // positive or negative counts, or production extraction when
            // IsExtractionFromProduction is set. DocName is fixed, and the balance loop matches on
            // it.
            var stockAdjustment = await _context.StockAdjustments.Where(x => x.date.Date >= Filter.FromDate.Value.Date && x.date.Date <= Filter.ToDate.Value.Date
                    && (Filter.WarehouseID == default(Guid) ? true : x.StoreID == Filter.WarehouseID))
                      .SelectMany(x => x.StockAdjustmentLine).Where(x => x.ItemID == Filter.ItemID)
                      .Select(x => new ItemStatmentDTO
                      {
                          Date = x.Header.date,
                          PriceAfterDiscount = x.Price,
                          LotID = x.LotID,
                          UnitRate = x.UnitRate,
                          SecondaryQty = x.SecondaryQty,
                          IsSecondary = x.IsSecondary,
                          ItemID = x.ItemID,
                          ItemName = item.Name,
                          Quantity = !x.isAdd ? x.Quantity : -x.Quantity,
                          DocNo = x.Header.Id.ToString(),
                          FromWarehouse = !x.Header.IsExtractionFromProduction ? !x.isAdd ? "جرد ايجابي" : "جرد سلبي" : "انتاج",
                          ToWarehouse = !x.Header.IsExtractionFromProduction ? store.Name : "جرد",
                          Balance = 0,
                          TotalCost = (!x.isAdd ? x.Quantity : -x.Quantity) * x.Price,
                          IsInStockAdjustment = x.Header.IsInStockAdjustment,
                          MainInvoiceHeaderID = x.HeaderID,
                          DocName = "أذن جرد",
                          DocType = (int)MainInvoiceType.StockAdjusting,
                          ItemUnitName = ItemUnitName,
                          SecondeUnitName = SecondeUnitName
                      }).ToListAsync();
            // The collection expression appends optimization lines to the adjustment list. Their
            // fixed DocName is also matched in the balance loop, and their quantity uses the
            // QuantityInStock − Quantity rule for Input_Stock and Actual_Balance doc types.
            stockAdjustment = [.. stockAdjustment, .. await _context.stockOptimizations.Where(x => x.date.Date >= Filter.FromDate.Value.Date && x.date.Date <= Filter.ToDate.Value.Date
                    && (Filter.WarehouseID == default(Guid) ? true : x.StoreID == Filter.WarehouseID))
                      .SelectMany(x => x.mainInvoiceLine_InPuts).Where(x => x.ItemID == Filter.ItemID)
                      .Select(x => new ItemStatmentDTO
                      {
                          Date = x.Header.date,
                          PriceAfterDiscount = x.PriceAfterDiscount,
                          LotID = x.LotID,
                          UnitRate = x.UnitRate,
                          SecondaryQty = x.SecondaryQty,
                          IsSecondary = x.IsSecondary,
                          ItemID = x.ItemID,
                          ItemName = item.Name,
                          Quantity = ((int)x.Header.DocType == (int)MainInvoiceType.Input_Stock || (int)x.Header.DocType ==
                (int)MainInvoiceType.Actual_Balance) ? x.QuantityInStock - x.Quantity : x.Quantity,
                          DocNo = x.Header.No.ToString(),
                          FromWarehouse = "جرد",


                          ToWarehouse =  store.Name,

                          Balance = 0,
                          TotalCost = (((int)x.Header.DocType == (int)MainInvoiceType.Input_Stock || (int)x.Header.DocType ==
                (int)MainInvoiceType.Actual_Balance) ? x.QuantityInStock - x.Quantity : x.Quantity) * x.PriceAfterDiscount,
                          IsInStockAdjustment = x.Header.IsInStockAdjustment,
                          MainInvoiceHeaderID = x.HeaderID,
                          DocName ="جرد ر,ربح فرق",
                          DocType = 0,

                          ItemUnitName = ItemUnitName,
                          SecondeUnitName = SecondeUnitName
                      }).ToListAsync()];
            // Order permissions with Request-behaviour sources in the range, at zero price and
            // cost. MainInvoiceHeaderID carries the permission's own Id so the row can link back
            // to it.
            var FormOrder = await _context.Permissions_S.Where(x => x.date.Date >= Filter.FromDate && x.date.Date <= Filter.ToDate.Value.Date && x.Src.ObjectBehavior == DomainServices.Entities.Sales.ObjectBehavior.Request
                                    && (Filter.WarehouseID == default(Guid) ? true : x.StoreID == Filter.WarehouseID))
                      .SelectMany(x => x.PermissionItems).Where(x => x.ItemID == Filter.ItemID)
                      .Select(x => new ItemStatmentDTO
                      {
                          PriceAfterDiscount = 0,
                          Date = x.Header.date,
                          LotID = x.LotID,
                          UnitRate = 0,
                          SecondaryQty = 0,
                          IsSecondary = x.IsSecondary,
                          ItemID = x.ItemID,
                          ItemName = item.Name,
                          Quantity = x.Quantity,
                          DocNo = x.Header.No.ToString(),
                          FromWarehouse = $"{x.Header.Client.Name}",
                          ToWarehouse = $"{store.Name}",
                          Balance = 0,
                          TotalCost = 0,
                          IsInStockAdjustment = false,
                          MainInvoiceHeaderID = x.Id,
                          DocName = "أمر صرف طلبية",
                          DocType = 0,

                          ItemUnitName = ItemUnitName,
                          SecondeUnitName = SecondeUnitName
                      }).ToListAsync();


            // Approved manufacturing request list items in the range, priced at zero. They are
            // placed on the statement like order permissions.
            var FormReqListForManfucturingOrders = await _context.RequestListForManfucturingOrders.Where(x => x.PermissionDate.Date >= Filter.FromDate && x.PermissionDate.Date <= Filter.ToDate.Value.Date && x.IsFinaleApprove == true
                                    && (Filter.WarehouseID == default(Guid) ? true : x.StoreID == Filter.WarehouseID))
                     .SelectMany(x => x.RequestListForManfucturingOrderItems).Where(x => x.ItemID == Filter.ItemID)
                     .Select(x => new ItemStatmentDTO
                     {
                         PriceAfterDiscount = 0,
                         Date = x.Header.PermissionDate,
                         LotID = x.LotID,
                         UnitRate = 0,
                         SecondaryQty = 0,
                         IsSecondary = false,
                         ItemID = x.ItemID,
                         ItemName = item.Name,
                         Quantity = x.Quantity,
                         DocNo = x.Header.No.ToString(),
                         FromWarehouse = $"{x.Header.Client.Name}",
                         ToWarehouse = $"{store.Name}",
                         Balance = 0,
                         TotalCost = 0,
                         IsInStockAdjustment = false,
                         MainInvoiceHeaderID = x.HeaderID,
                         DocName = "أمر صرف طلبية تصنيع",
                         DocType = 0,

                         ItemUnitName = ItemUnitName,
                         SecondeUnitName = SecondeUnitName
                     }).ToListAsync();

            // Sales, Purchase_Return and Transfer lines touching the chosen warehouse. Because
            // `?:` binds looser than `||`, an empty WarehouseID makes the condition false and no
            // rows are loaded. Sales and returns carry −Quantity, transfers carry 0, and TotalCost
            // is always −Quantity × price.
            var mainInvoiceItemTo = await _context.MainInvoice_InPuts.Where(x => x.Date >= Filter.FromDate.Value.Date && x.Date <= Filter.ToDate.Value.Date &&
             ((int)x.Type == (int)MainInvoiceType.Sales || (int)x.Type == (int)MainInvoiceType.Purchase_Return || (int)x.Type == (int)MainInvoiceType.Transfer))
                                                            .SelectMany(x => x.mainInvoiceLine_InPuts).Where(x => x.ItemID == Filter.ItemID && (Filter.WarehouseID == default(Guid) ? false : x.Header.StoreID == Filter.WarehouseID || x.Header.ToStoreID == Filter.WarehouseID))
                                                            .Select(x => new ItemStatmentDTO
                                                            {
                                                                Date = x.Header.Date,
                                                                LotID = x.LotID,
                                                                UnitRate = x.UnitRate,
                                                                SecondaryQty = x.SecondaryQty,
                                                                IsSecondary = x.IsSecondary,
                                                                ItemID = x.ItemID,
                                                                PriceAfterDiscount = x.PriceAfterDiscount,
                                                                ItemName = item.Name,
                                                                Quantity = ((int)x.Header.Type == (int)MainInvoiceType.Sales || (int)x.Header.Type == (int)MainInvoiceType.Purchase_Return) ? -x.Quantity : 0,
                                                                DocNo = x.Header.No.ToString(),
                                                                FromWarehouse = $"{store.Name}",
                                                                ToWarehouse = ((int)x.Header.Type == (int)MainInvoiceType.Sales || (int)x.Header.Type == (int)MainInvoiceType.Purchase_Return) ? $"{x.Header.Client.Name}" : x.Header.ToStore.Name,
                                                                Balance = 0,
                                                                TotalCost = -x.Quantity * x.PriceAfterDiscount,
                                                                IsInStockAdjustment = false,
                                                                MainInvoiceHeaderID = x.HeaderID,
                                                                DocName = x.Header.Type.GetDisplayName().ToUpper(),
                                                                DocType = (int)x.Header.Type,

                                                                ItemUnitName = ItemUnitName,
                                                                SecondeUnitName = SecondeUnitName
                                                            }).ToListAsync();
            // The five sources are joined in memory and sorted by Date. Equal dates keep their
            // concatenation order because OrderBy is stable.
            var data = mainInvoice.Concat(stockAdjustment).Concat(FormOrder).Concat(mainInvoiceItemTo).Concat(FormReqListForManfucturingOrders).ToList()
            .OrderBy(transaction => transaction.Date).ToList();




            // The running balance starts from everything before FromDate, so the first row's
            // Balance already includes history.
            var Balance = await GetOldBalanceForStatment(Filter.FromDate.Value, Filter.ItemID, Filter.WarehouseID);
            // Each row's Balance is its running total after that row, in ascending date order.
            foreach (var statement in data)
            {
                // Rows with DocType 13, or with either adjustment DocName, add their Quantity.
                // Every other row subtracts its Quantity, including the negative quantities of the
                // outflow rows.
                if (statement.DocType == 13 || statement.DocName=="أذن جرد"||statement.DocName== "جرد ر,ربح فرق")
                    Balance += statement.Quantity;
                else
                    Balance -= statement.Quantity;

                // Only the shown value is rounded to 2 decimals. The unrounded total carries on to
                // the next row, so rounding does not accumulate.
                statement.Balance = Math.Round(Balance, 2);
            }

            // The page size of 1000 is fixed, and the filter sets only PageIndex.
            var PageSize = 1000;
            // PageIndex is 1-based. For example, PageIndex 2 skips 1000 rows, and PageIndex 0
            // gives a negative skip, which Skip treats as 0.
            var skip = (Filter.PageIndex - 1) * PageSize;
            // Paging takes the page from the ascending list first and then reverses it, so each
            // page shows its own rows newest first with balances already computed.
            return data.Skip(skip).Take(PageSize).OrderByDescending(x => x.Date).ToList();
        }
    }
}
