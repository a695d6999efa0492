/*
 * Builds day statements and current-stock lists for items of one type and for spare parts. Both
 * statement methods take the same path. A composed movement query is summed per item over all
 * dates before the day to get opening balances. The day's rows are then fetched and sorted in
 * memory, and a dictionary carries each item's running balance from row to row. The stock lists
 * sum ItemStock rows per item, optionally within one warehouse, and join them in memory with
 * average prices from the injected item stock repository.
 */
using DomainServices.Dto;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Spinning;
using DomainServices.Interface.Spinning;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.Spinning
{
    /// <summary>
    /// Daily statements and stock lists for the spinning side, read from the same tables as the
    /// item and spare-part statements.
    /// </summary>
    public class DailySpiningRepository : IDailySpiningRepository
    {
        /// <summary>
        /// Only read here; nothing in this class saves changes.
        /// </summary>
        private readonly AppDbContext _context;
        private readonly IItemStockRepository _itemStockRepository;

        public DailySpiningRepository(AppDbContext context, IItemStockRepository itemStockRepository)
        {
            _context = context;
            _itemStockRepository = itemStockRepository;
        }

        /// <summary>
        /// The movements of the day for items of the type, each item's balance running on from
        /// its balance before that day.
        /// </summary>
        public async Task<List<RawMaterialsItemStatmentDTO>> GetItemStatment(ItemType itemType, DateTime Date)
        {
            // The time of day is dropped, so any moment on a date selects the whole span from that
            // midnight up to the next.
            var day = Date.Date;
            var next = day.AddDays(1);
            // Kept as an unexecuted query, so the Contains below is translated into a subquery
            // instead of loading the ids first.
            var itemIds = _context.Item.Where(x => x.Type == itemType).Select(x => x.ID);
            var movements = ItemRepository.ItemMovements(_context).Where(x => itemIds.Contains(x.ItemID));

            // Each item's opening balance is entries minus exits over every earlier movement, with
            // a missing quantity counted as zero. Items with no earlier movement get no dictionary
            // entry and start from 0 below.
            var opening = await movements.Where(x => x.MovementDate < day)
                .GroupBy(x => x.ItemID)
                .Select(g => new { ItemID = g.Key, Balance = g.Sum(x => (x.EnterQuantity ?? 0) - (x.ExitQuantity ?? 0)) })
                .ToDictionaryAsync(x => x.ItemID, x => x.Balance);
            // Sorting runs in memory after the fetch. It orders by item number, then the movement
            // kind's SortID, then document number, so each item's rows stay together.
            var rows = (await movements.Where(x => x.MovementDate >= day && x.MovementDate < next).ToListAsync())
                .OrderBy(x => x.ItemNo).ThenBy(x => x.SortID).ThenBy(x => x.No).ToList();

            var result = new List<RawMaterialsItemStatmentDTO>();
            foreach (var row in rows)
            {
                // The dictionary is updated after each row so that the next row of the same item
                // continues from it. With an opening of 10, an entry of 5 gives 15, then an exit
                // of 3 gives 12. The unrounded value is carried forward; only the shown Balance is
                // rounded to two places.
                var balance = opening.GetValueOrDefault(row.ItemID) + (row.EnterQuantity ?? 0) - (row.ExitQuantity ?? 0);
                opening[row.ItemID] = balance;
                // A row whose EnterQuantity is null or not above zero gets the exit label.
                result.Add(new RawMaterialsItemStatmentDTO
                {
                    InvoiceType = ItemRepository.ItemMovementName(row),
                    OperationType = row.EnterQuantity > 0 ? "وارد" : "صادر",
                    ID = row.ID,
                    WarehouseID = row.WarehouseID,
                    Type = ItemRepository.ItemMovementScreen(row),
                    No = row.No,
                    ItemID = row.ItemID,
                    ItemName = row.ItemName,
                    ItemNo = row.ItemNo,
                    CategoryItemName = row.CategoryName,
                    MovementDate = row.MovementDate ?? day,
                    EnterQuantity = row.EnterQuantity,
                    ExitQuantity = row.ExitQuantity,
                    Count = row.Count,
                    Balance = Math.Round(balance, 2),
                    Price = row.Price,
                    Total = row.Total,
                    LotNO = row.LotNO,
                    SortID = row.SortID
                });
            }
            return result;
        }

        /// <summary>
        /// The spare-part movements of the day (entry notes, exit notes, sales invoices and both
        /// sides of transfers), each part's balance running on from its balance before that day.
        /// </summary>
        public async Task<List<SparePartStatmentDTO_Daily>> GetSparePartStatment(DateTime Date)
        {
            var day = Date.Date;
            var next = day.AddDays(1);
            // Five projections into one DTO shape are joined with Concat, which EF translates as
            // UNION ALL, so every branch sets the same members. Purchase returns count as exits
            // and sales returns as entries. Each transfer line appears twice: entering
            // WarehouseToID with SortID 4 and leaving WarehouseFromID with SortID 5. Within one
            // part on one day, SortID orders entry notes, exit notes, sales, transfers in, then
            // transfers out.
            var movements = _context.EntryNoteLines.Select(x => new SparePartStatmentDTO_Daily
            {
                InvoiceType = x.Header.Type == EntryNoteType.PurchaseReturn ? "مرتجع مشتريات" : "إذن إضافة",
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseID, Type = ScreenType.frm_EntryNote, No = x.Header.No,
                ItemID = x.SparePartID, ItemName = x.SparePart.Name, ItemNo = x.SparePart.No, CategoryItemName = x.SparePart.Category.Name,
                MovementDate = x.Header.Date,
                EnterCount = x.Header.Type != EntryNoteType.PurchaseReturn ? (decimal?)x.Count : null,
                ExitCount = x.Header.Type == EntryNoteType.PurchaseReturn ? (decimal?)x.Count : null,
                Price = x.Price, Total = x.Total, SortID = 1
            }).Concat(_context.ExitNoteLines.Select(x => new SparePartStatmentDTO_Daily
            {
                InvoiceType = "إذن صرف",
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseID, Type = ScreenType.frm_ExitNote, No = x.Header.No,
                ItemID = x.SparePartID, ItemName = x.SparePart.Name, ItemNo = x.SparePart.No, CategoryItemName = x.SparePart.Category.Name,
                MovementDate = x.Header.Date,
                EnterCount = null,
                ExitCount = (decimal?)x.Count,
                Price = x.Price, Total = x.Total, SortID = 2
            })).Concat(_context.salesInvoiceLineSparePart.Select(x => new SparePartStatmentDTO_Daily
            {
                InvoiceType = x.Header.Type == SalesInvoiceSparePartType.SalesReturn ? "مرتجع مبيعات" : "فاتورة مبيعات",
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseID, Type = ScreenType.frm_SalesInvoiceSparePart, No = x.Header.No,
                ItemID = x.SparePartID, ItemName = x.SparePart.Name, ItemNo = x.SparePart.No, CategoryItemName = x.SparePart.Category.Name,
                MovementDate = x.Header.Date,
                EnterCount = x.Header.Type == SalesInvoiceSparePartType.SalesReturn ? (decimal?)x.Count : null,
                ExitCount = x.Header.Type != SalesInvoiceSparePartType.SalesReturn ? (decimal?)x.Count : null,
                Price = x.Price, Total = x.Total, SortID = 3
            })).Concat(_context.TransparentInvoiceLinesSparePart.Select(x => new SparePartStatmentDTO_Daily
            {
                InvoiceType = "تحويل مخزني",
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseToID, Type = ScreenType.frm_TransparentInvoiceSparePart, No = x.Header.No,
                ItemID = x.SparePartID, ItemName = x.SparePart.Name, ItemNo = x.SparePart.No, CategoryItemName = x.SparePart.Category.Name,
                MovementDate = x.Header.Date,
                EnterCount = (decimal?)x.Count,
                ExitCount = null,
                Price = x.Price, Total = x.Total, SortID = 4
            })).Concat(_context.TransparentInvoiceLinesSparePart.Select(x => new SparePartStatmentDTO_Daily
            {
                InvoiceType = "تحويل مخزني",
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseFromID, Type = ScreenType.frm_TransparentInvoiceSparePart, No = x.Header.No,
                ItemID = x.SparePartID, ItemName = x.SparePart.Name, ItemNo = x.SparePart.No, CategoryItemName = x.SparePart.Category.Name,
                MovementDate = x.Header.Date,
                EnterCount = null,
                ExitCount = (decimal?)x.Count,
                Price = x.Price, Total = x.Total, SortID = 5
            }));

            // Balances are per part across all warehouses, so a transfer's two rows cancel: moving
            // 4 units gives +4 and then -4.
            var opening = await movements.Where(x => x.MovementDate < day)
                .GroupBy(x => x.ItemID)
                .Select(g => new { ItemID = g.Key, Balance = g.Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0)) })
                .ToDictionaryAsync(x => x.ItemID, x => x.Balance);
            var rows = (await movements.Where(x => x.MovementDate >= day && x.MovementDate < next).ToListAsync())
                .OrderBy(x => x.ItemNo).ThenBy(x => x.SortID).ThenBy(x => x.No).ToList();
            foreach (var row in rows)
            {
                // The fetched DTOs are filled in and returned as they are. Unlike the item
                // statement, the balance here is not rounded.
                var balance = opening.GetValueOrDefault(row.ItemID) + (row.EnterCount ?? 0) - (row.ExitCount ?? 0);
                opening[row.ItemID] = balance;
                // A null or zero EnterCount gives the exit label.
                row.OperationType = row.EnterCount > 0 ? "وارد" : "صادر";
                row.Balance = balance;
            }
            return rows;
        }

        /// <summary>
        /// Current stock of every item of the type over all warehouses, with its average purchase
        /// price and its share of the total count.
        /// </summary>
        public async Task<List<RawMaterialsStockListDTO>> GetItemStock(ItemType itemType)
            => await StockList(itemType, null);

        /// <summary>
        /// Current stock of raw materials in the raw-materials warehouse of the settings (every
        /// warehouse when none is set).
        /// </summary>
        public async Task<List<RawMaterialsStockListDTO>> GetItemStockRowMaterial()
        {
            // Without an ordering, FirstOrDefaultAsync takes whichever settings row comes first;
            // with no row at all, the warehouse id passed on is null.
            var setting = await _context.Setting.AsNoTracking().FirstOrDefaultAsync();
            return await StockList(ItemType.RawMaterials, setting?.RawMaterialsWarehouseID);
        }

        private async Task<List<RawMaterialsStockListDTO>> StockList(ItemType itemType, Guid? warehouseID)
        {
            // Each item's stock is summed over the selected warehouses. The name, number and
            // category fields belong to the item, so adding them to the key only lets them be
            // projected. Items whose summed Quantity and Count are both zero are dropped; an item
            // that is zero in only one of them stays.
            var stock = await _context.ItemStock.AsNoTracking()
                .Where(x => x.Item.Type == itemType)
                .WhereIf(warehouseID != null, x => x.WarehouseID == warehouseID)
                .GroupBy(x => new { x.ItemID, x.Item.Name, x.Item.No, x.Item.CategoryID, CategoryName = x.Item.Category.Name })
                .Select(g => new { g.Key.ItemID, g.Key.Name, g.Key.No, g.Key.CategoryID, g.Key.CategoryName, Quantity = g.Sum(x => x.Quantity), Count = g.Sum(x => x.Count) })
                .Where(x => x.Quantity != 0 || x.Count != 0)
                .ToListAsync();
            // A null ItemID becomes Guid.Empty. ToDictionaryAsync throws on a repeated key, so the
            // price query has to yield at most one row per item.
            var prices = await _itemStockRepository.GetAveragePriceItem().ToDictionaryAsync(p => p.ItemID ?? Guid.Empty, p => p.LastPrice);
            // Sums only the listed items, after the zero rows were dropped.
            var totalCount = stock.Sum(x => x.Count);
            // An item without a price gets a null Price and a TotalAmount of 0. CountPercent is a
            // fraction, not a percentage: counts of 30 and 70 give 0.3 and 0.7. A zero total gives
            // 0 instead of a division by zero.
            return stock.Select(x => new RawMaterialsStockListDTO
            {
                ItemID = x.ItemID,
                ItemName = x.Name,
                No = x.No,
                CategoryID = x.CategoryID,
                CategoryName = x.CategoryName,
                Quantity = x.Quantity,
                Count = x.Count,
                Price = prices.GetValueOrDefault(x.ItemID),
                TotalAmount = Math.Round(x.Quantity * (prices.GetValueOrDefault(x.ItemID) ?? 0), 2),
                CountPercent = totalCount == 0 ? 0 : Math.Round(x.Count / totalCount, 4)
            }).OrderBy(x => x.No).ToList();
        }
    }
}
