/*
 * Reads and writes spare-part sales invoices through the shared AppDbContext. Invoices are
 * projected into DTOs for display and reports, line counts are totalled per part, and numbering
 * and ID lists are kept separate per invoice type. UpdateStock turns invoice lines into changes to
 * stock rows keyed by part, production date and warehouse. Those changes are only staged on the
 * context and nothing here calls SaveChanges, so the caller has to save them, usually together
 * with the invoice itself.
 */
#region ========================================================================= USING =====================================================================================
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore; 
#endregion

namespace Infrastructure.Implementation.SparePart
{
    public class SalesInvoiceSparePartRepository : RepositoryBase<SalesInvoiceSparePart>, ISalesInvoiceSparePartRepository
    {
        public SalesInvoiceSparePartRepository(AppDbContext context) : base(context) { }

        /// <summary>
        /// Builds the header and its lines in one projected query, reading navigation properties
        /// inside the Select. Returns null when no invoice has this id. A part whose unit name is
        /// null gets an empty Unit string.
        /// </summary>
        public async Task<SalesInvoiceSparePartDTO?> GetOneSalesInvoiceWithDetailsAsync(Guid id)
        {
            return await _context.SalesInvoiceSparePart
                .Where(sales_invoice => sales_invoice.ID == id)
                .Select(sales_invoice => new SalesInvoiceSparePartDTO()
                {
                    CurrencyID = sales_invoice.Currency.ID,
                    WarehouseID = sales_invoice.Warehouse.ID,
                    VendorID = sales_invoice.Vendor.ID,
                    ID = sales_invoice.ID,
                    No = sales_invoice.No,
                    CurrencyName = sales_invoice.Currency.Name,
                    WarehouseName = sales_invoice.Warehouse.Name,
                    VendorName = sales_invoice.Vendor.Name,
                    Notes = sales_invoice.Notes,
                    CurrencyEqual = sales_invoice.CurrencyEqual,
                    ExchangeRate = sales_invoice.ExchangeRate,
                    Date = sales_invoice.Date,
                    Total = sales_invoice.Total,

                    Lines = sales_invoice.Lines.Select(line => new SalesInvoiceLineSparPartDto()
                    {
                        SparePartID = line.SparePart.ID,
                        SparePartName = line.SparePart.FullName,
                        Price = line.Price,
                        Notes = line.Notes,
                        Count = line.Count,
                        Total = line.Total,
                        Unit = line.SparePart.UnitObject.Name ?? "",
                        ProductionDate = line.ProductionDate
                    
                    }).ToList()

                })

                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Sums line counts per spare part across all production dates, so one part on two lines
        /// with counts 3 and 2 yields a single entry with Count 5. Returns an empty list when the
        /// invoice has no lines.
        /// </summary>
        public async Task<List<SalesInvoiceSparePartLinesDto>> GetOneSalesInvoiceLines(Guid id)
        {
            return await _context.salesInvoiceLineSparePart
                .Where(x=>x.HeaderID == id)
                .GroupBy(x=>x.SparePartID)
                .Select(x=>new SalesInvoiceSparePartLinesDto()
                {
                    SparePartID = x.Key,  
                    Count = x.Sum(c=>c.Count),  
                })
                .ToListAsync();
        }

        /// <summary>
        /// Lists only invoices of the given type, ordered by number ascending.
        /// </summary>
        public async Task<List<DomainServices.Dto.General.IDsListDto>> GetIDsList(SalesInvoiceSparePartType Type)
        {
            return await _context.SalesInvoiceSparePart.Where(x=>x.Type == Type).OrderBy(x=>x.No).Select(x => new DomainServices.Dto.General.IDsListDto()
            {
                ID = x.ID,
                No = x.No,
            }).ToListAsync();
        }
        /// <summary>
        /// Numbers run separately for each type: the first invoice of a type gets 1, and later ones
        /// get the current maximum plus one, so a maximum of 41 gives 42.
        /// </summary>
        public async Task<long> GetNewNo(SalesInvoiceSparePartType Type)
        {
            // The existence check comes first because Max over an empty set of a non-nullable
            // column throws.
            if (!await _context.SalesInvoiceSparePart.Where(x => x.Type == Type).AnyAsync())
            {
                return 1;
            }
            return (await _context.SalesInvoiceSparePart.Where(x => x.Type == Type).MaxAsync(x => x.No)) + 1;
        }

        /// <summary>
        /// Each line changes the count of the stock row for its part and production date in
        /// WarehouseID, subtracting when IsMinus is true and adding otherwise. For example, stock
        /// of 10 with two matching lines of 2 and 3 ends at 15 when adding. Rows are only marked
        /// for update or insert here.
        /// </summary>
        public async Task UpdateStock(Guid WarehouseID, IEnumerable<SalesInvoiceLineSparePart> Lines, bool IsMinus)
        {
            var stockUpdates = new List<SparePartStock>();
            var newStocks = new List<SparePartStock>();

            foreach (var line in Lines)
            {
                // Rows already staged by earlier lines are reused before the database is queried,
                // so lines of one part, date and warehouse share a single stock row.
                var pending = newStocks.FirstOrDefault(x => x.SparePartID == line.SparePartID && x.ProductionDate == line.ProductionDate && x.WarehouseID == WarehouseID);
                if (pending != null)
                {
                    pending.Count += IsMinus ? -line.Count : line.Count;
                    continue;
                }
                // Rows already changed in this call are reused before querying again, so a second
                // line for the same key adds to the same row.
                var stock = stockUpdates.FirstOrDefault(x => x.SparePartID == line.SparePartID && x.ProductionDate == line.ProductionDate && x.WarehouseID == WarehouseID)
                    ?? await _context.SparePartStock
                    .FirstOrDefaultAsync(x => x.SparePartID == line.SparePartID && x.ProductionDate == line.ProductionDate && x.WarehouseID == WarehouseID);
                // When no row matches and IsMinus is true, the line changes nothing.
                if (stock != null)
                {
                    stock.Count += IsMinus ? -line.Count : line.Count;
                    // The Contains check keeps a row that several lines hit from being listed more
                    // than once.
                    if (!stockUpdates.Contains(stock))
                    {
                        stockUpdates.Add(stock);
                    }
                }
                else if (!IsMinus)
                {
                    // Add new stock if it doesn't exist and IsMinus is false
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

            // UpdateRange marks existing rows as modified and AddRangeAsync stages the new ones.
            // The database is written only when the caller saves.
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
        /// Returns one report row per invoice line, and each row repeats the header fields: date,
        /// warehouse, vendor, currency, number, notes and total.
        /// </summary>
        public async Task<List<DomainServices.Dto.SparePart.SalesInvoiceLineSparPartDtos>> GetDetailsReportAsync(Guid id)
        {
            return await _context.salesInvoiceLineSparePart
        .Include(x => x.Header)
        .ThenInclude(w => w.Warehouse)
        .Include(x => x.Header)
        .ThenInclude(w => w.Vendor)
        .Include(x => x.Header)
        .ThenInclude(w => w.Currency)
        .Where(x => x.HeaderID == id)
        .Select(x => new DomainServices.Dto.SparePart.SalesInvoiceLineSparPartDtos()
        {
            SparePartName = x.SparePart.FullName,
            Price = x.Price,
            Notes = x.Notes,
            Count = x.Count,
            Total = x.Total,
            Unit = x.SparePart.UnitObject.Name,
            Date = x.Header.Date,
            WarehouseName = x.Header.Warehouse.Name,
            VendorName = x.Header.Vendor.Name,
            CurrencyName = x.Header.Currency.Name,
            No = x.Header.No,
            Note = x.Header.Notes,
            AmontTotal = x.Header.Total,
            ProductionDate = x.ProductionDate,

            TypeName = x.Header.Type == SalesInvoiceSparePartType.Sales ? "   فاتورة مبيعات قطع غيار" : ((x.Header.Type == SalesInvoiceSparePartType.SalesReturn) ? " فاتورة مرتجع مبيع قطع غيار" : ""),
            Type = x.Header.Type
        })
        .ToListAsync();
        }
    }
}
