/*
 * Keeps spare-part stock as FIFO batches, one row per part, warehouse, production date, invoice
 * date and unit price, each holding a count and a total value. InsertOldData rebuilds these
 * batches by replaying stored documents through AddStock, MinusStock and SetPrice. SetPrice
 * consumes batches oldest first, records which batch fed each exit line, and can write the
 * resulting cost back onto the line; ReverseStock uses those records to put the quantities back.
 * AddStock, MinusStock and ReverseStock only change tracked entities on the shared context, so
 * callers must save afterwards. GetSparePartItemStock reads the batches to report count, average
 * price and value per part.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.SparePart
{
    public class SparePartStockFifoRepository<T> : RepositoryBase<SparePartStockFifo>, ISparePartStockFifoRepository<T> where T : SP_InvoiceLineBase
    {
        public SparePartStockFifoRepository(AppDbContext context) : base(context)
        {
        }
        /// <summary>
        /// Rebuilds all batches from history in a fixed order: entry notes, return entry notes,
        /// transfers, sales, sales returns, then exit notes. Dates are ordered only within each
        /// group, so every transfer is applied before any sale.
        /// </summary>
        public async Task InsertOldData()
        {
            // Each non-return entry-note line becomes its own batch, with the price converted by
            // the header's CurrencyEqual. For example, price 4 with CurrencyEqual 1500 and count 3
            // gives unit price 6000 and total 18000.
            var stocks = await _context.EntryNoteLines
                .Include(x => x.Header)
                .Where(x => x.Header.Type != EntryNoteType.Return)
                .Select(x => new
                {
                    x.Header.WarehouseID,
                    x.Header.Date,
                    x.Header.CurrencyEqual,
                    x.SparePartID,
                    x.ProductionDate,
                    Price = x.Price * x.Header.CurrencyEqual,
                    x.Count,
                    Total = x.Price * x.Count * x.Header.CurrencyEqual
                })
                .Select(x => new SparePartStockFifo()
                {
                    WarehouseID = x.WarehouseID,
                    InvoiceDate = x.Date,
                    SparePartID = x.SparePartID,
                    ProductionDate = x.ProductionDate,
                    Price = x.Price,
                    Count = x.Count,
                    Total = x.Total,
                })
                .ToListAsync();

            // The batches are saved before any deduction, because the deductions that follow query
            // the database for them.
            await this.AddRangeAsync(stocks);
            await _context.SaveChangesAsync();

            // Return entry notes take stock out of their warehouse, oldest document first. Cast<T>
            // requires every line to be a T.
            var returnEntryNotes = await _context.EntryNotes
                .Include(x => x.EntryNoteLines)
                .Where(x => x.Type == EntryNoteType.Return)
                .OrderBy(x => x.Date)
                .ToListAsync();

            foreach (var entryNote in returnEntryNotes)
                await this.MinusStock(entryNote.EntryNoteLines.Cast<T>().ToList(), entryNote.WarehouseID);

            await _context.SaveChangesAsync();

            var transparentInvoices = await _context.TransparentInvoiceSparePart
                .Include(x => x.Lines)
                .OrderBy(x => x.Date)
                .ToListAsync();

            // Each transfer, in date order, is deducted from its source warehouse and added to its
            // destination, and saved before the next transfer is processed.
            // Transferred quantities become new batches dated with the transfer. They are priced
            // from the line price times the invoice's CurrencyEqual, not from the source batches'
            // cost.
            foreach (var invoice in transparentInvoices)
            {
                await this.MinusStock(invoice.Lines.Cast<T>().ToList(), invoice.WarehouseFromID);
                await this.AddStock(invoice.Lines.Cast<T>().ToList(), invoice.WarehouseToID, invoice.Date, invoice.CurrencyEqual);
                await _context.SaveChangesAsync();
            }

            // Sales invoices deduct stock, while sales returns, handled below, come back as new
            // batches dated with the return invoice.
            var salesInvoices = await _context.SalesInvoiceSparePart
                .Include(x => x.Lines)
                .Where(x => x.Type == SalesInvoiceSparePartType.Sales)
                .OrderBy(x => x.Date)
                .ToListAsync();

            foreach (var invoice in salesInvoices)
                await this.MinusStock(invoice.Lines.Cast<T>().ToList(), invoice.WarehouseID);

            await _context.SaveChangesAsync();

            var returnInvoices = await _context.SalesInvoiceSparePart
                .Include(x => x.Lines)
                .Where(x => x.Type == SalesInvoiceSparePartType.Return)
                .OrderBy(x => x.Date)
                .ToListAsync();

            foreach (var invoice in returnInvoices)
                await this.AddStock(invoice.Lines.Cast<T>().ToList(), invoice.WarehouseID, invoice.Date, invoice.CurrencyEqual);

            await _context.SaveChangesAsync();

            // Exit notes go last, so they consume what is left after all movements above.
            // IsOldData makes SetPrice write the cost into ExitNoteLines rows.
            var exitNotes = await _context.ExitNotes
                .Include(x => x.ExitNodeLines)
                .OrderBy(x => x.Date)
                .ToListAsync();

            foreach (var exitNote in exitNotes)
                await this.SetPrice(exitNote.ExitNodeLines.Cast<T>().ToList(), exitNote.WarehouseID, true, true);

            await _context.SaveChangesAsync();
        }
        /// <summary>
        /// For each line, consumes batches that match part, warehouse and production date, oldest
        /// InvoiceDate first. It adds one detail row per batch touched and, if SetPrice is true,
        /// sets the line's price and cost to the weighted FIFO cost. For example, a line of 8
        /// against batches of 5 at 10 and 10 at 12 takes 5 and then 3. That leaves 0 and 7 (total
        /// 84), needed is 50 + 36 = 86, and the unit price is 10.75.
        /// </summary>
        public async Task SetPrice(List<T> Lines, Guid WarehouseID, bool SetPrice = true, bool IsOldData = false)
        {
            var details = new List<SparePartStockFifoDetails>();
            // The set of T is used to update the line when IsOldData is false.
            var dbset = _context.Set<T>();
            foreach (var line in Lines)
            {
                // جيب الدُفعة الأقدم
                var fifoQuery = await GetQueryable()
                    .Where(x => x.SparePartID == line.SparePartID && x.WarehouseID == WarehouseID
                                && x.ProductionDate == line.ProductionDate && x.Count != 0)
                    .OrderBy(x => x.InvoiceDate).ToListAsync();


                // A line with no matching batch of nonzero count stops the whole call before
                // anything is saved here.
                if (fifoQuery.Count ==0)
                    throw new InvalidOperationException($"SetPrice : No stock available for the requested item/date.");

                decimal remainingQty = line.Count;
                // حد أدنى للأمان؛ رح نرمي استثناء إذا ضل باقي

                decimal needed = 0;
                foreach (var fifoItem in fifoQuery)
                {
                    if (remainingQty <= 0) break;

                    // Each batch gives at most what it holds. Its Total is then recomputed from
                    // the remaining count rather than reduced by the value taken.
                    var deduct = Math.Min(fifoItem.Count, remainingQty);
                    if (deduct <= 0) continue;

                    fifoItem.Count -= deduct;
                    fifoItem.Total = fifoItem.Count * fifoItem.Price;
                    remainingQty -= deduct;
                    // بنتّبع السعر/الدُفعة المستخدمة هان
                    needed += fifoItem.Price * deduct;
                    // These rows link the batch to the line and its quantity, and ReverseStock
                    // relies on them to undo the deduction.
                    details.Add(new SparePartStockFifoDetails()
                    {
                        SparePartStockFifoID = fifoItem.ID,
                        ExitNoteLineID = line.ID,
                        Qty = deduct,
                    });

                    if (remainingQty == 0)
                        break;
                }

                // Leftover demand means the matching batches could not cover the line, so the call
                // fails before the final save.
                if (remainingQty > 0)
                    throw new InvalidOperationException($"SetPrice : Insufficient stock to fulfill exit line.");

                if (SetPrice == true)
                {
                    if(IsOldData == true)
                    {
                        var exitNote = await _context.ExitNoteLines.FirstOrDefaultAsync(x=>x.ID == line.ID);

                        // The Count > 0 check avoids dividing by zero. A missing line row is
                        // skipped silently, although its batches were still consumed.
                        if (exitNote != null && line.Count > 0)
                        {
                            exitNote.Price = needed / line.Count;
                            exitNote.Total = needed;
                            exitNote.CostPrice = needed / line.Count;
                            exitNote.CostTotal = needed;
                            _context.ExitNoteLines.Update(exitNote);
                        }
                    } else
                    {
                        var exitNote = await dbset.FirstOrDefaultAsync(x=>x.ID == line.ID);

                        if (exitNote != null && line.Count > 0)
                        {
                            exitNote.Price = needed / line.Count;
                            exitNote.Total = needed;
                            exitNote.CostPrice = needed / line.Count;
                            exitNote.CostTotal = needed;
                            dbset.Update(exitNote);
                        }
                    }
                }

                
            }
            // One save stores the detail rows together with the batch count changes tracked on the
            // context.
            _context.SparePartStockFifoDetails.AddRange(details);
            await _context.SaveChangesAsync();
        }
        /// <summary>
        /// Restores stock that SetPrice took for each given line, using the detail rows keyed by
        /// the line ID. Null input changes nothing. This method does not save, so the caller must
        /// call SaveChanges.
        /// </summary>
        public async Task ReverseStock(List<T> Lines)
        {
            if (Lines == null)
                return;

            foreach (var item in Lines)
            {
                var fifoLines = await _context.SparePartStockFifoDetails
                    .Where(x => x.ExitNoteLineID == item.ID)
                    .ToListAsync();

                foreach (var fifoLine in fifoLines)
                {
                    // حدد الدفعة بالدقة حسب الشروط
                    var fifoItem = await _context.SparePartStockFifo
                        .FirstOrDefaultAsync(x => x.ID == fifoLine.SparePartStockFifoID);

                    // If the batch is gone, the quantity is not restored, but the detail row is
                    // still passed to Delete.
                    if (fifoItem != null)
                    {
                        fifoItem.Count += fifoLine.Qty;
                        // Total is increased by the quantity at the batch's own price. For
                        // example, returning 3 to a batch priced 12 adds 36.
                        fifoItem.Total += fifoLine.Qty * fifoItem.Price;
                    }

                    fifoLine.Delete();
                }

            }


           
        }
        /// <summary>
        /// Adds incoming quantity as batches priced at line price times CurrencyEqual. An existing
        /// row is reused only when part, warehouse, production date, invoice date and converted
        /// price all match exactly.
        /// </summary>
        public async Task AddStock(List<T> Lines , Guid WarehouseID , DateTime InvoiceDate , decimal CurrencyEqual) {

            var add = new List<SparePartStockFifo>();
            var create = new List<SparePartStockFifo>();

            foreach (var line in Lines) {

                // The lookup goes to the database, so batches created earlier in this same call
                // are not found until they are saved.
                var item = await _context.SparePartStockFifo.FirstOrDefaultAsync(x => x.SparePartID == line.SparePartID && x.WarehouseID == WarehouseID && x.ProductionDate == line.ProductionDate && x.InvoiceDate == InvoiceDate && x.Price == (line.Price * CurrencyEqual));
               
                if (item != null)
                {
                    item.Count += line.Count;
                    // A merged batch's Total is recomputed as count times price. Since the prices
                    // are equal, this equals the old total plus the new value.
                    item.Total = item.Count * item.Price;
                    add.Add(item);
                }
                else
                {
                    var stock = new SparePartStockFifo()
                    {
                        WarehouseID = WarehouseID,
                        InvoiceDate = InvoiceDate,
                        SparePartID = line.SparePartID,
                        ProductionDate = line.ProductionDate,
                        Price = line.Price * CurrencyEqual ,
                        Count = line.Count,
                        Total = line.Price * CurrencyEqual * line.Count,
                    };
                    create.Add(stock);
                }
            }
            // Changes are handed to the base repository methods, and no SaveChanges is called
            // here. InsertOldData saves after each step.
            if(add.Count > 0)
                await this.UpdateRangeAsync(add);

            if(create.Count > 0)
                await this.AddRangeAsync(create);




        }
        /// <summary>
        /// Deducts line quantities from positive batches, oldest InvoiceDate first, with ID
        /// breaking ties so the order is fixed. Unlike SetPrice, it records no detail rows and
        /// writes no cost back.
        /// </summary>
        public async Task MinusStock(List<T> Lines, Guid WarehouseID)
        {

            var items = new List<SparePartStockFifo>();
            foreach (var line in Lines)
            {
                var fifoQuery = await _context.SparePartStockFifo
                    .Where(x => x.SparePartID == line.SparePartID
                             && x.WarehouseID == WarehouseID
                             && x.ProductionDate == line.ProductionDate
                             && x.Count > 0)
                    .OrderBy(x => x.InvoiceDate).ThenBy(x => x.ID)
                    .ToListAsync();

                decimal remainingQty = line.Count;
                // حد أدنى للأمان؛ رح نرمي استثناء إذا ضل باقي

                foreach (var fifoItem in fifoQuery)
                {
                    if (remainingQty <= 0) break;

                    var deduct = Math.Min(fifoItem.Count, remainingQty);
                    if (deduct <= 0) continue;

                    fifoItem.Count -= deduct;
                    fifoItem.Total = fifoItem.Count * fifoItem.Price;
                    remainingQty -= deduct;

                    items.Add(fifoItem);
                }

                // Not enough stock for any line throws, and none of the changes are pushed through
                // UpdateRangeAsync.
                if (remainingQty > 0)
                    throw new InvalidOperationException($"Insufficient stock for FIFO deduction.");
            }
            if(items.Count > 0)
                await this.UpdateRangeAsync(items);
        }


        /// <summary>
        /// Left-joins every part to this warehouse's batches and inner-joins the category, so a
        /// part without a matching category does not appear.
        /// </summary>
        public async Task<List<SpartPartStockListDTO>> GetSparePartItemStock(Guid WarehouseID , Guid? SparePartCategoryID, string Search , int status)
        {
            var query = _context.SpareParts.GroupJoin(_context.SparePartStockFifo.Where(s => s.WarehouseID == WarehouseID),
              part => part.ID,
              stock => stock.SparePartID,
              (part, stocks) => new { part, stocks })
              .SelectMany(x => x.stocks.DefaultIfEmpty(), (x, stock) => new { x.part, stock })
              .Join(_context.SparePartCategory.Include(x=>x.Parent)
            ,
               partStock => partStock.part.CategoryID,
               category => category.ID,
               (partStock, category) => new
               {
                   part = partStock.part,
                   stock = partStock.stock,
                   category = category
               }
           );

            // A null or empty GUID means no category filter.
            if (SparePartCategoryID.HasValue && SparePartCategoryID != Guid.Empty)
                query = query.Where(x => x.part.CategoryID == SparePartCategoryID);

            // Search matches part name or part number text.
            var list = await query
                .WhereIf((Search != ""), x => x.part.Name.Contains(Search) || x.part.No.ToString().Contains(Search))
                .ToListAsync();

            // Stock rows are limited to this warehouse in the join, so parts that have no
            // stock rows there are kept with zero counts.
            return list
               .Where(x => x.stock == null || x.stock.WarehouseID == WarehouseID)
               .GroupBy(
                   x => new { x.part.ID, WarehouseID = x.stock?.WarehouseID, CategoryName = x.category.Parent?.Name + (x.category.Parent != null ? " - " : "") + x.category.Name, x.part }
               )
               .Select(group => new SpartPartStockListDTO
               {
                   SparePartID = group.Key.ID,
                   No = group.Key.part.No,
                   PartName = group.Key.part.Name,
                   CategoryName = group.Key.CategoryName,
                   TotalCount = group.Sum(x => x.stock != null ? x.stock.Count : 0),
                   Price = group.Sum(x => x.stock != null ? x.stock.Count : 0) > 0 ? group.Sum(x => x.stock != null ? x.stock.Total : 0) / group.Sum(x => x.stock != null ? x.stock.Count : 0) : 0,
                   TotalAmount = group.Sum(x => x.stock != null ? x.stock.Total : 0),
               })
               .OrderBy(x => x.No)
               .Where(x =>
                         (status == 0 && x.TotalCount > 0) ||
                         (status == 1 && x.TotalCount < 0) ||
                         (status == 2 && x.TotalCount == 0) ||
                         (status == 3)
                     )
               .OrderBy(x => x.No)
               .ToList();

        }
    }
}
