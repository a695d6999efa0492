/*
 * Builds two stock reports. The first keeps item stock rows with any nonzero on-hand, on-order or
 * reserved quantity, optionally limited to standard items, and passes them to
 * ItemStockReportGenerator. The second sums a period's stock mutations per item, joins item
 * details, and computes per-item and grand totals. In the second report, the opening figures come
 * from the filter.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Interface.Spinning;
using Infrastructure.Implementation.SparePart;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation
{
    public partial class ItemStockRepository : RepositoryBase<ItemStock>, IItemStockRepository
    {
        public async Task<ItemStockReportDTO> GetStandardItemStockReport(bool isAll = false)
        {
            // When isAll is false, only items whose id appears in the StandardItem table are
            // reported. The id list is loaded first so the stock filter can test membership with
            // Contains.
            if (!isAll)
            {
                var standardItemIds = await _context.Set<StandardItem>().Select(x => x.ItemId).ToListAsync();
                // Count is left as an empty string in both branches, so no row total is returned.
                return new()
                {
                    List = ItemStockReportGenerator.GenerateReport(await GetFilteredList(
                    x => standardItemIds.Contains(x.ItemId) && (x.OnHandQuantity != 0 || x.OnOrderedQuantity != 0 || x.ReservedQuantity != 0))),
                    Count = string.Empty
                };
            }
            else
            {
                return new()
                {
                    List = ItemStockReportGenerator.GenerateReport(await GetFilteredList(x => x.OnHandQuantity != 0 || x.OnOrderedQuantity != 0 || x.ReservedQuantity != 0)),
                    Count = string.Empty
                };
            }
        }
        public async Task<ItemStockDuringPeriodReportDTO> GetStandardItemStockDuringPeriodReport(ItemStockDuringPeriodFilter filter)
        {
            // Opening figures are copied from the filter rather than derived from the mutations,
            // so they reflect whatever the caller supplies.
            StockMutationSummaryDTO openingBalance = new StockMutationSummaryDTO
            {
                Stock = (decimal)filter.OpenProduct,
                OrderIn = (decimal)filter.OpenOrderIn
            };

            var mutationDuringPeriod = await StockRepository.GetStockMutationDuringAPeriod(filter);

            var itemIds = mutationDuringPeriod.Select(x => x.ItemId).Distinct().ToList();
            // Details for all mutated items are loaded in one query. ItemType is included so each
            // row can show its text.
            var items = await _context.Set<Item>().Include(x => x.ItemType).Where(x => itemIds.Contains(x.Id)).ToListAsync();

            var storeIds = mutationDuringPeriod.Select(x => x.StoreId).Distinct().ToList();
            var stores = await _context.Set<Store>().Where(x => storeIds.Contains(x.Id)).ToListAsync();

            // Produces one row per item by summing each mutation column. For example, two
            // mutations with Stock 4 and 6 and OnOrder 2 and 3 give Stock 10 and OnOrder 5.
            var stockMutationSummary = mutationDuringPeriod.GroupBy(x => x.ItemId).Select(group => new
            {
                ItemId = group.Key,
                Stock = group.Sum(x => (decimal?)x.Stock) ?? 0,
                OnOrder = group.Sum(x => (decimal?)x.OnOrder) ?? 0,
                OrderIn = group.Sum(x => (decimal?)x.OrderIn) ?? 0,
                OrderOut = group.Sum(x => (decimal?)x.OrderOut) ?? 0
            }).ToList();

            // Grand totals are summed over the per-item rows, so they equal the totals over every
            // mutation row.
            var stockInStore = stockMutationSummary.Sum(x => x.Stock);
            var stockInTransit = stockMutationSummary.Sum(x => x.OnOrder);
            var stockInPending = stockMutationSummary.Sum(x => x.OrderIn);
            var stockToBeIssued = stockMutationSummary.Sum(x => x.OrderOut);

            // Closing is stock plus on-order, both per item and overall, so the example above
            // closes at 15. Rows are ordered by part number. An item missing from the loaded set
            // leaves PNo and Description null.
            return new()
            {
                ItemStock = stockMutationSummary.Select(x => new ItemStockDuringPeriodDTO
                {
                    ItemId = x.ItemId,
                    PNo = items.SingleOrDefault(i => i.Id == x.ItemId)?.PartNo,
                    Description = items.SingleOrDefault(i => i.Id == x.ItemId)?.Description,
                    Type = items.SingleOrDefault(i => i.Id == x.ItemId)?.ItemType.ToString(),
                    OpeningBalance = x.Stock,
                    OnOrder = x.OnOrder,
                    InStore = x.Stock,
                    Closing = x.Stock + x.OnOrder,
                    OrderIn = x.OrderIn,
                    OrderOut = x.OrderOut
                }).OrderBy(x => x.PNo).ToList(),
                Recordcount = string.Empty,
                OpenProduct = (decimal?)openingBalance.Stock ?? 0,
                OpenOrder = (decimal?)openingBalance.OrderIn ?? 0,
                InStore = (decimal?)stockInStore,
                Product = (decimal?)stockInStore,
                Closing = (decimal?)(stockInStore + stockInTransit),
                OrderIn = (decimal?)stockInPending,
                OrderOut = (decimal?)stockToBeIssued
            };
        }
    }
}
