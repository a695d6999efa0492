/*
 * Reads and checks settlement invoices that pair raw-material lines with pershied-material lines,
 * each line carrying an item, quantity, count, price and total. Queries run on the EF Core context
 * inherited from InvoiceBaseRepo and project invoices into DTOs, either for editing or for
 * printing. Stock changes are passed line by line to the injected item-stock repository. Before a
 * save, CheckStockForSettelment compares the requested item totals with summed stock in one
 * warehouse and lot, adding back what the invoice already holds when it is an edit. It returns one
 * message per item that falls short.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.Spinning;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.Spinning
{
    /// <summary>
    /// Gets _context and the shared invoice behaviour from InvoiceBaseRepo, and adds numbering, DTO
    /// reads, stock updates and the stock check for this invoice type.
    /// </summary>
    public class PershiedSettlementInvoiceRepository : InvoiceBaseRepo<PershiedSettlementInvoice>, IPershiedSettlementInvoiceRepository
    {
        /// <summary>
        /// Receives every per-line stock change made by UpdateStock, so stock arithmetic lives in
        /// that repository rather than here.
        /// </summary>
        private readonly IItemStockRepository _itemStockRepository;

        public PershiedSettlementInvoiceRepository(AppDbContext context, IItemStockRepository itemStockRepository) : base(context)
        {
            _itemStockRepository = itemStockRepository;
        }

        /// <summary>
        /// Numbers are the current maximum plus one, so gaps left by deleted invoices are not
        /// reused. For example, existing numbers 1, 2 and 7 give 8.
        /// </summary>
        public async Task<long> GetNewNo()
        {
            // MaxAsync on an empty set cannot produce a value, so the empty table is handled first
            // and starts numbering at 1.
            if (!await _context.PershiedSettlementInvoice.AnyAsync())
            {
                return 1;
            }
            else
            {
                return await _context.PershiedSettlementInvoice.MaxAsync(x => x.No) + 1;
            }
        }



        /// <summary>
        /// Returns null when no invoice has this id. Both line collections are mapped into the same
        /// PershiedRawMaterialsDTO type, and ItemName comes from the item's FullName.
        /// </summary>
        public async Task<PershiedSettlementInvoiceDTO> GetOne(Guid id)
        {
            // The Select projection decides what is read, so the category and unit names come
            // through the navigation paths written inside it.
            return await _context.PershiedSettlementInvoice
                .Where(x => x.ID == id)
                .Include(x => x.RawMaterials)
                .ThenInclude(line => line.Item)
                .ThenInclude(item => item.Category)
                .Include(x => x.RawMaterials)
                .ThenInclude(line => line.Item)
                .ThenInclude(item => item.UnitObject)

                .Include(x => x.PershiedMaterials)
                .ThenInclude(line => line.Item)
                .ThenInclude(item => item.Category)

                .Select(x => new PershiedSettlementInvoiceDTO()
                {
                    LotID = x.LotID,
                    No = x.No,
                    Date = x.Date,
                    Note = x.Note,
                    PershiedWarehouseID = x.PershiedWarehouseID,
                    RawWarehouseID = x.RawWarehouseID,
                    PershiedMaterials = x.PershiedMaterials
                                    .Select(line =>
                                                new PershiedRawMaterialsDTO()
                                                {
                                                    ItemID = line.ItemID,
                                                    ItemName = line.Item.FullName,
                                                    CategoryName = line.Item.Category.Name,
                                                    Quantity = line.Quantity,
                                                    Count = line.Count,
                                                    Price = line.Price,
                                                    TotalAmount = line.TotalAmount,
                                                    Notes = line.Notes,
                                                    ItemUnit = line.Item.UnitObject.Name
                                                })
                                    .ToList(),

                    RawMaterials = x.RawMaterials
                                    .Select(line =>
                                                new PershiedRawMaterialsDTO()
                                                {
                                                    ItemID = line.ItemID,
                                                    ItemName = line.Item.FullName,
                                                    CategoryName = line.Item.Category.Name,
                                                    Quantity = line.Quantity,
                                                    Count = line.Count,
                                                    Price = line.Price,
                                                    TotalAmount = line.TotalAmount,
                                                    Notes = line.Notes,
                                                    ItemUnit = line.Item.UnitObject.Name
                                                })
                                    .ToList()
                })
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Filtering on the id gives a list of zero or one report. The list shape fits the report
        /// consumer, which works with collections.
        /// </summary>
        public async Task<List<PershiedSettlement_PrintingReportDTO>> GetPrintingReport(Guid id)
        {
            // Unlike GetOne, lines use Item.Name rather than FullName, and the header shows the
            // lot number and the warehouse names through their navigations instead of their ids.
            return await _context.PershiedSettlementInvoice
                .Where(x => x.ID == id)
                .Include(x => x.RawMaterials)
                .ThenInclude(line => line.Item)
                .ThenInclude(item => item.Category)
                .Include(x => x.RawMaterials)
                .ThenInclude(line => line.Item)
                .ThenInclude(item => item.UnitObject)

                .Include(x => x.PershiedMaterials)
                .ThenInclude(line => line.Item)
                .ThenInclude(item => item.Category)
                .Include(x => x.PershiedMaterials)
                .ThenInclude(line => line.Item)
                .ThenInclude(item => item.UnitObject)

                .Select(x => new PershiedSettlement_PrintingReportDTO()
                {
                    No = x.No,
                    LotNo = x.Lot.No,
                    Date = x.Date,
                    Note = x.Note,
                    PershiedWarehouseName = x.PershiedWarehouse.Name,
                    RawWarehouseName = x.RawWarehouse.Name,
                    PershiedMaterials = x.PershiedMaterials
                        .Select(line =>
                                    new PershiedSettlementLine_PrintingReportDTO()
                                    {
                                        ItemName = line.Item.Name,
                                        ItemCategoryName = line.Item.Category.Name,
                                        Quantity = line.Quantity,
                                        Count = line.Count,
                                        Price = line.Price,
                                        Total = line.TotalAmount,
                                        Notes = line.Notes,
                                        ItemUnit = line.Item.UnitObject.Name
                                    })
                        .ToList(),
                    RawMaterials = x.RawMaterials
                        .Select(line =>
                                    new PershiedSettlementLine_PrintingReportDTO()
                                    {
                                        ItemName = line.Item.Name,
                                        ItemCategoryName = line.Item.Category.Name,
                                        Quantity = line.Quantity,
                                        Count = line.Count,
                                        Price = line.Price,
                                        Total = line.TotalAmount,
                                        Notes = line.Notes,
                                        ItemUnit = line.Item.UnitObject.Name
                                    })
                        .ToList(),
                })
                .ToListAsync();
        }

        /// <summary>
        /// The constraint lets a caller pass either kind of settlement line list, because only
        /// ItemID, Quantity and Count from the base line type are read.
        /// </summary>
        public async Task UpdateStock<T>(Guid warehouseID, long LotNo, List<T> Items, bool IsMinus)
                where T : PershiedSettlementInvoiceLine
        {
            // Lines are not merged by item, so an item listed twice leads to two separate stock
            // updates. Each update is awaited before the next one starts, which keeps them in
            // order on the shared context.
            foreach (var line in Items)
            {
                // IsMinus is passed through unchanged, so the caller decides whether these lines
                // add stock or take it away.
                await _itemStockRepository.UpdateStockStandard(warehouseID, line.ItemID, LotNo, line.Quantity, line.Count, IsMinus);
            }
        }

        /// <summary>
        /// Items holds one requested total per item. InvoiceID is Guid.Empty for a new invoice and
        /// the saved invoice's id for an edit.
        /// </summary>
        public async Task<List<CheckMainInvoiceResult>> CheckStockForSettelment
            (List<ManufacturingItemInputIDsDto> Items /*new MO items*/, Guid InvoiceID /*MO ID in case of Edit Or general ID in case Add*/ , Guid warehouseID, long LotNo)
        {
            List<ManufacturingItemInputIDsDto> CurrentInoviceItems = null;
            // A new invoice has nothing saved yet to add back, so CurrentInoviceItems stays null.
            if (InvoiceID != Guid.Empty)
            {
                // Only the saved raw-material lines are summed per item, so pershied lines never
                // count toward the amount added back. This query runs synchronously with ToList.
                CurrentInoviceItems = _context.PershiedSettlement_RawMaterials
                   .Where(x => x.HeaderID == InvoiceID).GroupBy(x => x.ItemID)
                   .Select(x => new ManufacturingItemInputIDsDto()
                   {
                       ItemID = x.Key,
                       TotalQuantity = x.Sum(x => x.Quantity),
                   }).ToList();
            }

            List<CheckMainInvoiceResult> CheckMainInvoiceResult = new List<CheckMainInvoiceResult>();


            // Stock rows are limited to the given lot and warehouse and then summed by item, so
            // several rows for one item count as a single total. Count is not summed and plays no
            // part in the check.
            var stocks = await _context.ItemStock
                .Include(x => x.Item)
                .Where(x => x.OperatingNO == LotNo && x.WarehouseID == warehouseID)
                .GroupBy(i => new { i.ItemID, i.WarehouseID, i.OperatingNO })
                .Select(g => new
                {
                    g.Key.ItemID,
                    g.Key.OperatingNO,
                    g.Key.WarehouseID,
                    TotalQuantity = g.Sum(i => i.Quantity)
                })
                .ToListAsync();

            // Each requested item is checked on its own. An item listed twice in Items is checked
            // twice against the same stock and is not checked on its combined total.
            foreach (var item in Items)
            {
                var Stock = stocks.FirstOrDefault(x => x.ItemID == item.ItemID && x.OperatingNO == LotNo && x.WarehouseID == warehouseID);
                // An item with no stock row in this warehouse and lot counts as zero stock.
                decimal TotalQuantityBeforeSave = Stock == null ? 0 : Stock.TotalQuantity;

                // Falls back to 0 when the invoice is new or when the item was not on the saved
                // invoice.
                var OldQuantityValue = CurrentInoviceItems?.FirstOrDefault(x => x.ItemID == item.ItemID)?.TotalQuantity ?? 0;

                // An item is reported when its summed stock plus this invoice's existing quantity
                // for it (given back on an edit) is below the requested total. For example, stock
                // 10, saved quantity 3 and request 14 gives 13 < 14, so it is reported. An equal
                // amount passes.
                if (TotalQuantityBeforeSave + OldQuantityValue < item.TotalQuantity) // there arent enough quantity in stock
                {
                    // Runs one extra query for each item that falls short. It is only used to get
                    // a display name, which is null if the item is not found.
                    var SelectedItem = await _context.Item.FirstOrDefaultAsync(x => x.ID == item.ItemID);
                    // Adds an entry with the item's name and a fixed message text.
                    CheckMainInvoiceResult.Add(new CheckMainInvoiceResult
                    {
                        ItemMame = SelectedItem?.FullName,
                        Msg = "الكمية في المخزن غير كافية"
                    });
                }
            }
            // An empty list means every requested item passed the check.
            return CheckMainInvoiceResult;
        }
    }
}
