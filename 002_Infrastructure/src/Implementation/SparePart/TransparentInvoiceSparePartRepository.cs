/*
 * Reads and supports spare-part transfer invoices, which move parts from one warehouse to another.
 * GetOneTransparentInvoiceWithDetailsAsync and GetDetailsReportAsync load one invoice as DTOs, and
 * GetNewNo proposes the next invoice number. CheckStock compares requested line counts with
 * warehouse stock, counting the invoice's already saved lines as available when editing.
 * UpdateStock adds to or subtracts from per-warehouse stock rows but does not save, so the caller
 * must save the shared context afterwards.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using DomainServices.Interface.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.SparePart
{
    public class TransparentInvoiceSparePartRepository
            : InvoiceBaseRepo<TransparentInvoiceSparePart>, ITransparentInvoiceSparePartRepository
    {
        /// <summary>
        /// Stock repository supplied by the constructor; CheckStock reads current quantities
        /// through it.
        /// </summary>
        public ISparePartStockRepository _SparePartStockRepository {  get; set; }
        /// <summary>
        /// The context goes to the base repository, which exposes it as _context for every query
        /// here.
        /// </summary>
        public TransparentInvoiceSparePartRepository(AppDbContext context,ISparePartStockRepository sparePartStockRepository):base(context) {
            _SparePartStockRepository = sparePartStockRepository;
        }
        /// <summary>
        /// Projects the header and its lines straight into DTOs in one query; returns null when no
        /// invoice has this id.
        /// </summary>
        public async Task<TransparentInvoiceSparePartDTO> GetOneTransparentInvoiceWithDetailsAsync(Guid id)
        {
            return await _context.TransparentInvoiceSparePart.Where(transparent_invoice => transparent_invoice.ID == id)
                .Select(transparent_invoice => new TransparentInvoiceSparePartDTO
                {
                    CurrencyID = transparent_invoice.Currency.ID,
                    WarehouseToID= transparent_invoice.WarehouseTo.ID,
                    WarehouseFromID= transparent_invoice.WarehouseFrom.ID,

                    ID = transparent_invoice.ID,
                    No = transparent_invoice.No,
                    CurrencyName = transparent_invoice.Currency.Name,
                    WarehouseFromName = transparent_invoice.WarehouseFrom.Name,
                    WarehouseToName = transparent_invoice.WarehouseTo.Name,
                    Notes = transparent_invoice.Notes,
                    CurrencyEqual = transparent_invoice.CurrencyEqual,
                    ExchangeRate = transparent_invoice.ExchangeRate,
                    Date = transparent_invoice.Date,
                    Total = transparent_invoice.Total,
 
                    Lines = transparent_invoice.Lines.Select(line => new TransparentInvoiceLineSparPartDto
                    {
                        SparePartID = line.SparePart.ID,
                        ProductionDate = line.ProductionDate,
                        SparePartName = line.SparePart.FullName,
                        Price = line.Price,
                        Notes = line.Notes,
                        Count = line.Count,
                        Total = line.Total,
                        Unit = line.SparePart.UnitObject.Name
                    }).ToList()
                })
                .FirstOrDefaultAsync();
        }
        /// <summary>
        /// Next number is the highest existing No plus one, so with no invoices it is 1 and with a
        /// maximum of 41 it is 42.
        /// </summary>
        public async Task<long> GetNewNo()
        {

            if (!await _context.TransparentInvoiceSparePart.AnyAsync())
                return 1;
            return await _context.TransparentInvoiceSparePart.MaxAsync(x => x.No) + 1;
        }
        /// <summary>
        /// Applies invoice lines to one warehouse's stock, keyed by part and production date;
        /// changes stay in the context until the caller saves.
        /// </summary>
        public async Task UpdateStock(Guid WarehouseID, IEnumerable<TransparentInvoiceLineSparePart> Lines, bool IsMinus)
        {
            var stockUpdates = new List<SparePartStock>();
            var newStocks = new List<SparePartStock>();

            foreach (var line in Lines)
            {
                var stock = await _context.SparePartStock
                    .FirstOrDefaultAsync(x => x.SparePartID == line.SparePartID && x.ProductionDate == line.ProductionDate && x.WarehouseID == WarehouseID);

                // With IsMinus set and no matching row, the line falls through both branches and
                // changes nothing.
                if (stock != null)
                {
                    // The stock row is looked up by part, production date and warehouse, like the
                    // other spare-part notes. Subtracting can take the count below zero, since
                    // nothing here checks it.
                    stock.Count += IsMinus ? -line.Count : line.Count;
                    stockUpdates.Add(stock);
                }
                else if (!IsMinus) // فقط عند الزيادة نضيف صنف جديد في المستودع
                {
                    // Merges lines for the same part and date within this call that have no stored
                    // row yet. The warehouse is not compared because every pending row uses
                    // WarehouseID. For example, two lines of 3 and 2 give one new row with Count
                    // 5.
                    var pending = newStocks.FirstOrDefault(x => x.SparePartID == line.SparePartID && x.ProductionDate == line.ProductionDate);
                    if (pending != null)
                    {
                        pending.Count += line.Count;
                        continue;
                    }
                    var newStock = new SparePartStock
                    {
                        SparePartID = line.SparePartID,
                        ProductionDate = line.ProductionDate,
                        WarehouseID = WarehouseID,
                        Count = line.Count
                    };
                    newStocks.Add(newStock);
                }
            }

            if (stockUpdates.Any())
            {
                _context.SparePartStock.UpdateRange(stockUpdates);
            }

            if (newStocks.Any())
            {
                await _context.SparePartStock.AddRangeAsync(newStocks);
            }
        }
        /// <summary>
        /// Returns Result true only when every requested part and date has a stock row holding
        /// enough; otherwise Message lists the failing part names.
        /// </summary>
        public async Task<CheckStockForExitEntry> CheckStock<T>(Guid ID,Guid WarehouseID, List<CheckExitEntryInput> input)
             where T : BaseEntity
        {
            var OldData = new List<CheckExitEntryInput>();
            // An empty ID means a new invoice, so there are no earlier lines to credit back.
            if (ID != Guid.Empty)
            {
                // Sums this invoice's saved lines per part and date, because that quantity is
                // already held by the invoice being edited.
                OldData = await _context.TransparentInvoiceLinesSparePart
                    .Where(x => x.HeaderID == ID)
                .GroupBy(x => new { x.SparePartID, x.ProductionDate })
                .Select(x => new CheckExitEntryInput
                {
                    SparePartID = x.Key.SparePartID,
                    ProductionDate = x.Key.ProductionDate,
                    Count = x.Sum(x=>x.Count),
                })
                .ToListAsync();

            }

            string spareName = "";
            string SpareNamesInsuff = "";
            string result = "";
            int NotFound = 0;
            // Each entry is checked against the stock of the given warehouse for its part and
            // production date.
            foreach (var item in SparePartStockRepository.SumByPartAndDate(input))
            {
                var Stock = await _SparePartStockRepository.GetStock(item.SparePartID, WarehouseID, item.ProductionDate);
                // For example, an edited invoice that had 5 saved asks for 8 with stock 4: it
                // needs only 8 - 5 = 3, so it passes. As a new invoice it needs 8 and fails as
                // insufficient.
                var OldCount = OldData.FirstOrDefault(x => x.SparePartID==item.SparePartID && x.ProductionDate==item.ProductionDate)?.Count ?? 0;
                // A null stock puts the part in the first name list; too little stock puts it in
                // the second. Both cases raise NotFound.
                if (Stock == null)
                {
                    // The name is looked up synchronously, and a missing part adds an empty name.
                    spareName += _context.SpareParts.FirstOrDefault(x => x.ID == item.SparePartID)?.FullName ?? "";
                    spareName += Environment.NewLine;
                    NotFound++;
                    continue;
                }
                else if (Stock < (item.Count - OldCount ))
                {
                    SpareNamesInsuff += _context.SpareParts.FirstOrDefault(x => x.ID == item.SparePartID)?.FullName ?? "";
                    SpareNamesInsuff += Environment.NewLine;
                    NotFound++;
                    continue;
                }

            }
            // The first message heads the names with no stock, the second the names with too
            // little. Each is added only when its list is not empty.
            if (NotFound > 0)
            {
                if (spareName != "")
                    result = "تاكد من وجود الكمية في المخزن و من التاريخ المدخل للمواد :" + Environment.NewLine + spareName + Environment.NewLine;
                if (SpareNamesInsuff != "")
                    result += "الكمية الموجودة في المخزن غير كافية للمواد :" + Environment.NewLine + SpareNamesInsuff;
                
            }
            return new CheckStockForExitEntry() { Message= result , Result = NotFound==0 };
        }

        /// <summary>
        /// Returns one row per invoice line, with the header fields repeated on each row; an
        /// unknown id gives an empty list. A null unit name becomes an empty string.
        /// </summary>
        public async Task<List<TransparentInvoiceSparePartReportDTO>> GetDetailsReportAsync(Guid id)
        {

            return await _context.TransparentInvoiceLinesSparePart.Include(x=>x.Header.WarehouseFrom)
                .Include(x=>x.Header.WarehouseTo)
                .Include(x=>x.Header.Currency)
                .Include(x=>x.SparePart.UnitObject)
                .Where(x=>x.HeaderID == id)
                .Select(x=> new TransparentInvoiceSparePartReportDTO
                {
                    SparePartName = x.SparePart.FullName,
                    Price = x.Price,
                    Notes = x.Notes,
                    Count = x.Count,
                    Total = x.Total,
                    Date = x.Header.Date,
                    WarehouseFromName = x.Header.WarehouseFrom.Name,
                    WarehouseToName = x.Header.WarehouseTo.Name,
                    CurrencyName = x.Header.Currency.Name,
                    No = x.Header.No,
                    Note = x.Header.Notes,
                    ProductionDate = x.ProductionDate,
                    Unit = x.SparePart.UnitObject.Name ?? ""

                }).ToListAsync();
        }

    }
}
