using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using DomainServices.Interface.Spinning;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.Spinning
{
    /// <summary>
    /// Repository for manufacturing (production) invoices. An invoice records what a lot produced;
    /// its stock effect is kept as ManufacturingStockTransaction rows under the lot's number:
    /// the produced items enter the lot's output warehouse, the lot's raw items leave its input
    /// warehouse by their mixing ratio, and its packing materials leave the packing warehouse in
    /// proportion to the lot's planned results.
    /// </summary>
    public class ManufacturingInvoiceRepository : InvoiceBaseRepo<ManufacturingInvoice>, IManufacturingInvoiceRepository
    {
        private readonly IItemStockRepository _itemStockRepository;

        public ManufacturingInvoiceRepository(AppDbContext context, IItemStockRepository itemStockRepository) : base(context)
        {
            _itemStockRepository = itemStockRepository;
        }

        /// <summary>
        /// Returns null when no invoice has this id.
        /// </summary>
        public async Task<ManufacturingInvoiceDto?> GetOneManufacturingInvoiceWithDetailsAsync(Guid id)
        {
            return await _context.manufacturingInvoices
                .Where(x => x.ID == id)
                .Select(x => new ManufacturingInvoiceDto
                {
                    NO = x.No,
                    Date = x.Date,
                    Time = x.Time,
                    IsClosed = x.IsClosed,
                    LotID = x.LotID,
                    LotNo = x.Lot.No.ToString(),
                    Note = x.Note,
                    manufacturingInvoiceLines = x.manufacturingInvoiceLines.Select(line => new ManufacturingInvoiceLineDto
                    {
                        ItemID = line.ItemID,
                        ItemName = line.Item.FullName,
                        ThreadNumber = line.Item.ThreadNumber,
                        ItemCategoryName = line.Item.Category.Name,
                        Notes = line.Notes,
                        Quantity = line.Quantity,
                        Count = line.Count
                    }).ToList()
                })
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// The highest number plus one, or 1 when there are no invoices.
        /// </summary>
        public async Task<long> GetNewNo()
        {
            // MaxAsync throws on an empty set, so the empty case is checked first.
            if (!await _context.manufacturingInvoices.AnyAsync())
            {
                return 1;
            }
            return await _context.manufacturingInvoices.MaxAsync(x => x.No) + 1;
        }

        /// <summary>
        /// One row per line of the invoice, each repeating the header fields.
        /// </summary>
        public async Task<List<ManufacturingInvoiceReportDto>> GetDetailsReportAsync(Guid id)
        {
            var rows = await _context.manufacturingInvoiceLines.AsNoTracking()
                .Where(x => x.HeaderID == id)
                .Select(x => new
                {
                    x.Header.No,
                    x.Header.Date,
                    x.Header.IsClosed,
                    LotNo = x.Header.Lot.No,
                    x.Header.Note,
                    x.Item.Name,
                    ItemNo = x.Item.No,
                    x.Item.ThreadNumber,
                    CategoryName = x.Item.Category.Name,
                    x.Notes,
                    x.Quantity,
                    x.Count
                })
                .ToListAsync();

            return rows.Select(x => new ManufacturingInvoiceReportDto
            {
                NO = x.No,
                Date = DateOnly.FromDateTime(x.Date),
                IsClosed = x.IsClosed,
                LotNo = x.LotNo,
                Note = x.Note,
                ItemName = $"{x.ItemNo} - {x.Name}",
                ThreadNumber = x.ThreadNumber,
                ItemCategoryName = x.CategoryName,
                Notes = x.Notes,
                Quantity = x.Quantity,
                Count = x.Count
            }).ToList();
        }

        /// <summary>
        /// The produced lines of the invoices dated in the range (both days included), of one lot
        /// when LotID is set, in lot, date and invoice order. Count carries the produced quantity.
        /// </summary>
        public async Task<List<TotalManufactoringItemsDto>> GetTotalManufactoringItems(Filter Filter)
        {
            var from = Filter.FromDate.ToDateTime(TimeOnly.MinValue);
            var to = Filter.ToDate.ToDateTime(TimeOnly.MaxValue);

            var rows = await _context.manufacturingInvoiceLines.AsNoTracking()
                .Where(x => x.Header.Date >= from && x.Header.Date <= to)
                .WhereIf(Filter.LotID != null, x => x.Header.LotID == Filter.LotID)
                .OrderBy(x => x.Header.Lot.No).ThenBy(x => x.Header.Date).ThenBy(x => x.Header.No)
                .Select(x => new
                {
                    x.Header.LotID,
                    x.Item.CategoryID,
                    x.ItemID,
                    InvoiceID = x.HeaderID,
                    LotNo = x.Header.Lot.No,
                    InvoiceNo = x.Header.No,
                    ItemNo = x.Item.No,
                    x.Item.Name,
                    CategoryName = x.Item.Category.Name,
                    x.Notes,
                    x.Item.ThreadNumber,
                    x.Quantity,
                    x.Header.Date
                })
                .ToListAsync();

            return rows.Select(x => new TotalManufactoringItemsDto
            {
                LotID = x.LotID,
                CategoryID = x.CategoryID,
                ItemID = x.ItemID,
                InvoiceID = x.InvoiceID,
                LotNo = x.LotNo,
                InvoiceNo = x.InvoiceNo,
                ItemName = $"{x.ItemNo} - {x.Name}",
                CategoryName = x.CategoryName,
                Notes = x.Notes,
                ThreadNumber = x.ThreadNumber,
                Count = x.Quantity,
                MovementDate = DateOnly.FromDateTime(x.Date)
            }).ToList();
        }

        /// <summary>
        /// One row per lot that has invoices dated in the range (of lots whose input or output
        /// warehouse is WarehouseID, when set): raw material used and quantity produced by those
        /// invoices, and the raw balance the lot still holds in its input warehouse. EndDate is
        /// null while the lot is open.
        /// </summary>
        public async Task<List<TotalManufactoringLotsDto>> GetTotalManufactoringLots(Filter_ManufactoringLots Filter)
        {
            var from = Filter.FromDate.ToDateTime(TimeOnly.MinValue);
            var to = Filter.ToDate.ToDateTime(TimeOnly.MaxValue);

            var invoices = _context.manufacturingInvoices
                .Where(x => x.Date >= from && x.Date <= to)
                .WhereIf(Filter.WarehouseID != null, x => x.Lot.WarehouseID_Input == Filter.WarehouseID || x.Lot.WarehouseID_Output == Filter.WarehouseID);

            var lots = await _context.Lot.AsNoTracking()
                .Where(l => invoices.Any(i => i.LotID == l.ID))
                .OrderBy(l => l.No)
                .Select(l => new
                {
                    l.ID,
                    l.No,
                    l.ProduceStartDate,
                    l.ProduceEndDate,
                    l.IsClosed,
                    l.WarehouseID_Input,
                    Ratios = l.Lot_MixingRatio.OrderByDescending(r => r.Percent).Select(r => r.Percent).ToList()
                })
                .ToListAsync();

            var produced = await _context.manufacturingInvoiceLines
                .Where(x => invoices.Any(i => i.ID == x.HeaderID))
                .GroupBy(x => x.Header.LotID)
                .Select(g => new { LotID = g.Key, Quantity = g.Sum(x => x.Quantity) })
                .ToListAsync();

            var used = await _context.ManufacturingStockTransactions
                .Where(x => invoices.Any(i => i.ID == x.ManufacturingInvoiceID) && x.WarehouseID == x.ManufacturingInvoice.Lot.WarehouseID_Input)
                .GroupBy(x => x.ManufacturingInvoice.LotID)
                .Select(g => new { LotID = g.Key, Quantity = g.Sum(x => x.OutputQuantity) })
                .ToListAsync();

            var result = new List<TotalManufactoringLotsDto>();
            foreach (var lot in lots)
            {
                var balance = await _context.ItemStock
                    .Where(s => s.WarehouseID == lot.WarehouseID_Input && s.OperatingNO == lot.No)
                    .SumAsync(s => s.Quantity);

                result.Add(new TotalManufactoringLotsDto
                {
                    LotID = lot.ID,
                    LotNo = lot.No,
                    StartDate = DateOnly.FromDateTime(lot.ProduceStartDate),
                    EndDate = lot.IsClosed ? DateOnly.FromDateTime(lot.ProduceEndDate) : null,
                    // Percents, largest first, rounded and joined with "/": 60.4 and 39.6 give "60/40".
                    MixingRatio = string.Join("/", lot.Ratios.Select(p => Math.Round(p, 0).ToString())),
                    QuantityMaterialsUsed = used.FirstOrDefault(x => x.LotID == lot.ID)?.Quantity ?? 0,
                    ProductionQuantity = produced.FirstOrDefault(x => x.LotID == lot.ID)?.Quantity,
                    CurrentBalance = balance
                });
            }
            return result;
        }

        /// <summary>
        /// One message per item whose recipe (its share of each raw category) differs from the
        /// lot's mixing ratio. An empty list means every item fits the lot; a lot with no mixing
        /// ratio has nothing to check against.
        /// </summary>
        public async Task<List<string>> CheckInvoiceMixingRatio(Guid LotID, List<Guid> ItemsID)
        {
            var lotRatios = await _context.lot_MixingRatio
                .Where(x => x.HeaderID == LotID)
                .GroupBy(x => x.ItemCategoryID)
                .Select(g => new { ItemCategoryID = g.Key, Percent = g.Sum(x => x.Percent) })
                .ToDictionaryAsync(x => x.ItemCategoryID, x => x.Percent);

            var messages = new List<string>();
            if (lotRatios.Count == 0)
                return messages;

            var items = await _context.Item
                .Include(i => i.ItemManufacturingDetails)
                .Where(i => ItemsID.Contains(i.ID))
                .ToListAsync();

            foreach (var item in items)
            {
                var itemRatios = item.ItemManufacturingDetails
                    .GroupBy(d => d.ItemCategoryID)
                    .ToDictionary(g => g.Key, g => g.Sum(d => d.Percent));

                // A category on one side only counts as 0 on the other.
                var differs = lotRatios.Keys.Union(itemRatios.Keys)
                    .Any(c => lotRatios.GetValueOrDefault(c) != itemRatios.GetValueOrDefault(c));
                if (differs)
                {
                    messages.Add($"نسبة الخلط للصنف {item.FullName} لا تطابق نسبة الخلط في اللوت");
                }
            }
            return messages;
        }

        /// <summary>
        /// Rebuilds the ManufacturingStockTransaction table from the invoices as they stand now.
        /// Stock itself is not touched.
        /// </summary>
        public async Task ReInsertManufacturingStockTransaction()
        {
            _context.ManufacturingStockTransactions.RemoveRange(await _context.ManufacturingStockTransactions.ToListAsync());

            var invoices = await _context.manufacturingInvoices
                .Include(x => x.manufacturingInvoiceLines)
                .OrderBy(x => x.Date).ThenBy(x => x.No)
                .ToListAsync();
            foreach (var invoice in invoices)
            {
                var lot = await LoadLot(invoice.LotID);
                _context.ManufacturingStockTransactions.AddRange(BuildStockTransactions(invoice.ID, lot, invoice.manufacturingInvoiceLines));
            }
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Applies the stock effect of a saved invoice and records it. The invoice's lines are read
        /// from the database when the object carries none.
        /// </summary>
        public async Task UpdateIncoiceStock(ManufacturingInvoice Invoice)
        {
            var lines = Invoice.manufacturingInvoiceLines
                ?? await _context.manufacturingInvoiceLines.Where(x => x.HeaderID == Invoice.ID).ToListAsync();
            var lot = await LoadLot(Invoice.LotID);

            var transactions = BuildStockTransactions(Invoice.ID, lot, lines);
            foreach (var row in transactions)
            {
                if (row.InputQuantity > 0)
                    await _itemStockRepository.UpdateStockStandard(row.WarehouseID, row.ItemID, lot.No, row.InputQuantity, row.Count ?? 0, false);
                else
                    await _itemStockRepository.UpdateStockManufacturing(row.WarehouseID, row.ItemID, lot.No, 0, row.OutputQuantity, 0, false);
            }

            _context.ManufacturingStockTransactions.AddRange(transactions);
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Undoes what UpdateIncoiceStock recorded for this invoice and deletes the record, so the
        /// invoice can be edited or deleted.
        /// </summary>
        public async Task ReverseStock(Guid ManufacturingInvoiceID)
        {
            // The invoice may already be marked deleted.
            var lotNo = await _context.manufacturingInvoices.IgnoreQueryFilters()
                .Where(x => x.ID == ManufacturingInvoiceID)
                .Select(x => x.Lot.No)
                .FirstOrDefaultAsync();
            var transactions = await _context.ManufacturingStockTransactions
                .Where(x => x.ManufacturingInvoiceID == ManufacturingInvoiceID)
                .ToListAsync();

            foreach (var row in transactions)
            {
                if (row.InputQuantity > 0)
                    await _itemStockRepository.UpdateStockStandard(row.WarehouseID, row.ItemID, lotNo, row.InputQuantity, row.Count ?? 0, true);
                else
                    await _itemStockRepository.UpdateStockManufacturing(row.WarehouseID, row.ItemID, lotNo, row.OutputQuantity, 0, 0, true);
            }

            _context.ManufacturingStockTransactions.RemoveRange(transactions);
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Re-applies every invoice of the lot, e.g. after its items, ratios or warehouses changed:
        /// all are reversed first, then applied again in date order.
        /// </summary>
        public async Task ReUpdateManufactoringInvoiceByLot(Guid LotID)
        {
            var invoices = await _context.manufacturingInvoices
                .Include(x => x.manufacturingInvoiceLines)
                .Where(x => x.LotID == LotID)
                .OrderBy(x => x.Date).ThenBy(x => x.No)
                .ToListAsync();

            foreach (var invoice in invoices)
            {
                await ReverseStock(invoice.ID);
            }
            foreach (var invoice in invoices)
            {
                await UpdateIncoiceStock(invoice);
            }
        }

        #region private
        private async Task<Lot> LoadLot(Guid lotID)
        {
            return await _context.Lot
                .Include(x => x.LotItems)
                .Include(x => x.lot_PackingMaterials)
                .Include(x => x.manufacturingItemResults)
                .FirstAsync(x => x.ID == lotID);
        }

        /// <summary>
        /// The stock movements of one invoice. Raw items: produced quantity × the item's mixing
        /// ratio (a percent), e.g. 200 produced at 60% takes 120. Packing materials: the lot's
        /// packing quantity × produced / the lot's planned results (none when the lot has no
        /// results). Quantities are rounded to 2 places. Produced items are valued at the cost of
        /// what they consumed.
        /// </summary>
        private static List<ManufacturingStockTransaction> BuildStockTransactions(Guid invoiceID, Lot lot, IEnumerable<ManufacturingInvoiceLine> lines)
        {
            var rows = new List<ManufacturingStockTransaction>();
            var produced = lines.Sum(x => x.Quantity);
            var resultsTotal = lot.manufacturingItemResults.Sum(x => x.Quantity);

            foreach (var lotItem in lot.LotItems)
            {
                var quantity = Math.Round(produced * lotItem.MixingRatio / 100, 2);
                if (quantity > 0)
                    rows.Add(NewTransaction(invoiceID, lotItem.ItemID, lot.WarehouseID_Input, 0, quantity, lotItem.Price, null));
            }

            if (resultsTotal > 0)
            {
                foreach (var material in lot.lot_PackingMaterials)
                {
                    var quantity = Math.Round(produced / resultsTotal * material.Quantity, 2);
                    if (quantity > 0)
                        rows.Add(NewTransaction(invoiceID, material.ItemID, lot.WarehouseID_PackingMaterials, 0, quantity, material.Price, null));
                }
            }

            var cost = rows.Sum(x => x.TotalAmount);
            foreach (var item in lines.GroupBy(x => x.ItemID))
            {
                var quantity = item.Sum(x => x.Quantity);
                if (quantity > 0)
                    rows.Add(NewTransaction(invoiceID, item.Key, lot.WarehouseID_Output, quantity, 0, produced > 0 ? Math.Round(cost / produced, 5) : 0, item.Sum(x => x.Count)));
            }
            return rows;
        }

        private static ManufacturingStockTransaction NewTransaction(Guid invoiceID, Guid itemID, Guid warehouseID, decimal input, decimal output, decimal price, decimal? count)
        {
            return new ManufacturingStockTransaction
            {
                ManufacturingInvoiceID = invoiceID,
                ItemID = itemID,
                WarehouseID = warehouseID,
                InputQuantity = input,
                OutputQuantity = output,
                Price = price,
                TotalAmount = (input + output) * price,
                Count = count
            };
        }
        #endregion
    }
}
