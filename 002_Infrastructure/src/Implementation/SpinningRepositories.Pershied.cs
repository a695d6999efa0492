/*
 * Builds a per-item stock balance for ready materials. It merges seven movement sources into one
 * query: purchase and sales invoices, both sides of warehouse transfers, manufacturing
 * transactions, and both sides of pershied settlements. Every source row is projected into one
 * shape with separate in and out quantities. The rows are filtered, then summed per item,
 * category, warehouse and operating number, and joined to item and category names. After that,
 * search and balance-status filters are applied, and each row is paired with the item's
 * mixing-ratio text before mapping.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface.Spinning;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;


namespace Infrastructure.Implementation
{

    public partial class ItemStockRepository : SparePart.RepositoryBase<ItemStock>, IItemStockRepository
    {

        #region OutPut
        /// <summary>
        /// All filtering, grouping and joining are composed as one query and run by a single
        /// ToListAsync. Only the mixing-ratio lookup runs as a second query.
        /// </summary>
        public async Task<List<ReadyMaterialStock>> GetReadyMaterialStock(ReadyMaterialStockFilter filter)
        {
            // A missing FromDate leaves the range with no lower limit.
            var fromDate = filter.FromDate?.Date ?? DateTime.MinValue;
            // ToDate is inclusive of the whole day: a ToDate of the 5th becomes an exclusive
            // bound at the start of the 6th, so every row stamped on the 5th falls inside the
            // range.
            var toDate = filter.ToDate?.Date.AddDays(1) ?? DateTime.MaxValue;

            // A purchase return is recorded as outgoing quantity, and every other input invoice
            // type as incoming. Lines with no operating number are grouped under 0.
            var inputQuery = _context.MainInvoiceLine_InPuts
            .Select(x => new {
                ItemID = x.ItemID,
                CategoryID = x.Item.CategoryID,
                WarehouseID = x.Header.WarehouseID,
                OperatingNO = (x.OperatingNO ?? 0),
                Date = x.Header.Date,
                Qty = (x.Header.Type != MainInvoiceType_Input.PurchaseReturn) ? x.Quantity : -x.Quantity,
                InQty = (x.Header.Type != MainInvoiceType_Input.PurchaseReturn) ? x.Quantity : 0,
                OutQty = (x.Header.Type == MainInvoiceType_Input.PurchaseReturn) ? x.Quantity : 0,
                Count = (x.Header.Type != MainInvoiceType_Input.PurchaseReturn) ? x.Count : -x.Count,
            });

            // This mirrors the input branch: only a sales return counts as incoming, and every
            // other output type counts as outgoing.
            var outPutQuery = _context.MainInvoiceLine_OutPuts
            .Select(x => new {
                ItemID = x.ItemID,
                CategoryID = x.Item.CategoryID,
                WarehouseID = x.Header.WarehouseID,
                OperatingNO = (x.OperatingNO ?? 0),
                Date = x.Header.Date,
                Qty = (x.Header.Type != MainInvoiceType_Output.SalesReturn) ? -x.Quantity : x.Quantity,
                InQty = (x.Header.Type == MainInvoiceType_Output.SalesReturn) ? x.Quantity : 0,
                OutQty = (x.Header.Type != MainInvoiceType_Output.SalesReturn) ? x.Quantity : 0,
                Count = (x.Header.Type != MainInvoiceType_Output.SalesReturn) ? -x.Count : x.Count
            });

            // Each transfer line is read twice. Here it is incoming stock at the destination
            // warehouse, and the next query books it as outgoing at the source warehouse. The 0.0m
            // literal keeps OutQty decimal, so every branch has the same anonymous shape that
            // Concat requires.
            var transferQuery = _context.Transparent_InvoiceLines
            .Select(x => new {
                ItemID = x.ItemID,
                CategoryID = x.Item.CategoryID,
                WarehouseID = x.Header.WarehouseToID,
                OperatingNO = (x.OperatingNO ?? 0),
                Date = x.Header.Date,
                Qty = x.Quantity,
                InQty = x.Quantity,
                OutQty = 0.0m,
                Count = x.Count
            });

            var transferOutQuery = _context.Transparent_InvoiceLines
            .Select(x => new {
                ItemID = x.ItemID,
                CategoryID = x.Item.CategoryID,
                WarehouseID = x.Header.WarehouseFromID,
                OperatingNO = (x.OperatingNO ?? 0),
                Date = x.Header.Date,
                Qty = -x.Quantity,
                InQty = 0.0m,
                OutQty = x.Quantity,
                Count = -x.Count
            });

            // Manufacturing rows already carry both directions, and they use the lot number as
            // their operating number. A null Count becomes 0.
            var manufacturingQuery = _context.ManufacturingStockTransactions
            .Select(x => new {
                ItemID = x.ItemID,
                CategoryID = x.Item.CategoryID,
                WarehouseID = x.WarehouseID,
                OperatingNO = x.ManufacturingInvoice.Lot.No,
                Date = x.ManufacturingInvoice.Date,
                Qty = (x.InputQuantity - x.OutputQuantity),
                InQty = x.InputQuantity,
                OutQty = x.OutputQuantity,
                Count = x.Count ?? 0
            });

            // Raw materials consumed by a settlement leave the header's raw warehouse.
            var pershiedInQuery = _context.PershiedSettlement_RawMaterials
            .Select(x => new {
                ItemID = x.ItemID,
                CategoryID = x.Item.CategoryID,
                WarehouseID = x.Header.RawWarehouseID,
                OperatingNO = x.Header.Lot.No,
                Date = x.Header.Date,
                Qty = -x.Quantity,
                InQty = 0.0m,
                OutQty = x.Quantity,
                Count = x.Count == 0 ? 0 : -x.Count
            });

            // The produced pershied materials enter the header's pershied warehouse under the same
            // lot number.
            var pershiedOutQuery = _context.PershiedSettlement_PershiedMaterials
            .Select(x => new {
                ItemID = x.ItemID,
                CategoryID = x.Item.CategoryID,
                WarehouseID = x.Header.PershiedWarehouseID,
                OperatingNO = x.Header.Lot.No,
                Date = x.Header.Date,
                Qty = x.Quantity,
                InQty = x.Quantity,
                OutQty = 0.0m,
                Count = x.Count
            });

            // Concat needs identical property names, types and order in every projection above, so
            // a new source must match them exactly.
            var query = inputQuery.Concat(outPutQuery).Concat(transferQuery).Concat(transferOutQuery).Concat(manufacturingQuery).Concat(pershiedInQuery).Concat(pershiedOutQuery);

            // Each optional filter condition is true only when the value is neither null nor empty
            // or zero. Because of that, a LotNo of 0 cannot select the rows grouped under
            // operating number 0.
            query = query.Where(x => x.Date >= fromDate && x.Date < toDate)
                .WhereIf(filter.WarehouseID != Guid.Empty && filter.WarehouseID != null, x => x.WarehouseID == filter.WarehouseID)
                .WhereIf(filter.ItemCategoryID != Guid.Empty && filter.ItemCategoryID != null, x => x.CategoryID == filter.ItemCategoryID)
                .WhereIf(filter.LotNo != null && filter.LotNo != 0, x => x.OperatingNO == filter.LotNo);

            var hasSearch = !string.IsNullOrWhiteSpace(filter.Search);
            long searchNo = 0;
            // A search such as "007" parses to 7, so numeric matching later compares against "7".
            var isNumericSearch = hasSearch && long.TryParse(filter.Search, out searchNo);

            // Grouping sums movements per item, warehouse and operating number. Status then tests
            // the balance InQty - OutQty. For example, in 100 and out 40 gives 60, which passes
            // status 0 (positive). Status 1 keeps negative balances, 2 keeps zero, and 3 keeps
            // everything; any other value returns no rows. A numeric search also matches item
            // numbers as text, so "12" finds item 312.
            var result = await query
                .GroupBy(x => new { x.ItemID, x.CategoryID, x.WarehouseID, x.OperatingNO })
                .Select(g => new
                {
                    ItemID = g.Key.ItemID,
                    CategoryID = g.Key.CategoryID,
                    WarehouseID = g.Key.WarehouseID,
                    OperatingNO = g.Key.OperatingNO,

                    InQty = g.Sum(m => m.InQty),
                    OutQty = g.Sum(m => m.OutQty),

                    Count = g.Sum(m => m.Count)
                })
                .Join(_context.Item,
                    g => g.ItemID,
                    c => c.ID,
                    (g, item) => new { g, item })
                .Join(
                    _context.ItemCategory,
                    h => h.g.CategoryID,
                    cat => cat.ID,
                    (h, cat) => new
                    {
                        h.g.ItemID,
                        h.g.WarehouseID,
                        CategoryName = cat.Name,
                        ItemNo = h.item.No,
                        ItemName = h.item.Name,
                        ThreadNumber = h.item.ThreadNumber ?? "",
                        h.g.OperatingNO,
                        h.g.InQty,
                        h.g.OutQty,
                        h.g.Count
                    })
                 .WhereIf(hasSearch && isNumericSearch,
                    x =>
                        x.ItemNo.ToString().Contains(searchNo.ToString()) ||
                        x.ItemName.Contains(filter.Search) ||
                        x.CategoryName.Contains(filter.Search)
                 )

                .WhereIf(hasSearch && !isNumericSearch,
                    x =>
                        x.ItemName.Contains(filter.Search) ||
                        x.CategoryName.Contains(filter.Search)
                 )
                 .Where(x => filter.status == 3
                          || filter.status == 0 && (x.InQty - x.OutQty) > 0
                          || filter.status == 1 && (x.InQty - x.OutQty) < 0
                          || filter.status == 2 && (x.InQty - x.OutQty) == 0)

                .OrderBy(x => x.OperatingNO)
                .ThenBy(x => x.CategoryName)
                .ThenBy(x => x.ItemNo)
                .ToListAsync();

            // Distinct ids let the next query fetch each item once through an IN list.
            var itemIds = result.Select(x => x.ItemID).Distinct().ToList();

            // For each item, manufacturing details are grouped by category, and the first percent
            // of each group is taken. Each percent is rounded to a whole number and the values are
            // joined with "/": 60.4 and 39.6 give "60/40". Math.Round rounds halves to even, so
            // 42.5 becomes "42". An item with no details gets an empty string.
            var mixingRatiosLookup = await _context.Item
                .Where(i => itemIds.Contains(i.ID))
                .Select(i => new
                {
                    i.ID,
                    Ratios = i.ItemManufacturingDetails.GroupBy(d => d.ItemCategoryID)
                                .Select(g => g.FirstOrDefault().Percent)
                })
                .ToDictionaryAsync(x => x.ID, x => string.Join("/", x.Ratios.Select(p => Math.Round(p, 0).ToString()).Where(r => !string.IsNullOrEmpty(r))));


            // Each aggregated row is handed to MapReadyMaterialStock together with the ratio
            // dictionary, which is keyed by item id.
            return result.Select(x => MapReadyMaterialStock(x, mixingRatiosLookup)).ToList();
        }

        #endregion OutPut

    }

}
