/*
 * Reads and writes spinning output invoices of three kinds (sales, sales returns and exits), all
 * kept in one table and told apart by Type. Detail and report queries start from invoices or their
 * lines and project through navigations such as Header, Vendor and Item straight into DTOs, so the
 * database returns only those columns. Numbering is kept per type: GetNewNo hands out the highest
 * number plus one, and ReNumberInvoice later compacts the numbers by date. Stock updates and
 * report total rows are handed to static helpers on MainInvoiceInPutRepository, so input and
 * output invoices share that logic.
 */
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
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
    /// Repository for the spinning output invoices (sales, sales returns and exits), told apart by
    /// their Type and numbered separately per type.
    /// </summary>
    public class MainInvoiceOutPutRepository : RepositoryBase<MainInvoice_Output>, IMainInvoiceOutPutRepository
    {
        /// <summary>
        /// Passed on to the shared UpdateStock helper; nothing else in this class uses it.
        /// </summary>
        private readonly IItemStockRepository _itemStockRepository;

        /// <summary>
        /// The context goes to RepositoryBase, which supplies the _context that every query here
        /// runs against.
        /// </summary>
        public MainInvoiceOutPutRepository(AppDbContext context, IItemStockRepository itemStockRepository) : base(context)
        {
            _itemStockRepository = itemStockRepository;
        }

        /// <summary>
        /// Returns null when no invoice has this id.
        /// </summary>
        public async Task<MainInvoiceOutPutDTO?> GetOneMainInvoiceWithDetailsAsync(Guid id)
        {
            // Reading Warehouse, Currency, Vendor and the item navigations inside Select makes EF
            // Core join them in the same query, so no Include is needed. The ! operators only
            // quiet nullable warnings: in a translated projection, a missing vendor or currency
            // gives a null name rather than an exception. The lines become a nested list within
            // the same result.
            return await _context.MainInvoice_OutPuts
                .Where(x => x.ID == id)
                .Select(x => new MainInvoiceOutPutDTO
                {
                    ID = x.ID,
                    WarehouseID = x.WarehouseID,
                    CurrencyID = x.CurrencyID,
                    VendorID = x.VendorID,
                    WarehouseName = x.Warehouse.Name,
                    CurrencyName = x.Currency!.Name,
                    VendorName = x.Vendor!.Name,
                    No = x.No,
                    PaymentMethod = x.PaymentMethod,
                    Date = x.Date,
                    Notes = x.Notes,
                    Total = x.Total,
                    DiscountPercent = x.DiscountPercent,
                    DiscountAmount = x.DiscountAmount,
                    DiscountTotal = x.DiscountTotal,
                    NetAmount = x.NetAmount,
                    TaxPercent = x.TaxPercent,
                    NetAfterTax = x.NetAfterTax,
                    ExchangeRate = x.ExchangeRate,
                    CurrencyEqual = x.CurrencyEqual,
                    Type = (int)x.Type,
                    DocNo = x.DocNo,
                    MainAccountID = x.MainAccountID,
                    CashAccountID = x.CashAccountID,
                    DiscountAccountID = x.DiscountAccountID,
                    InventoryAccountID = x.InventoryAccountID,
                    Lines = x.Lines.Select(line => new MainInvoiceLineOutPutDto
                    {
                        ItemID = line.ItemID,
                        ItemCategoryName = line.Item.Category.Name,
                        ItemName = line.Item.FullName,
                        ItemUnit = line.Item.UnitObject!.Name,
                        Quantity = line.Quantity,
                        Price = line.Price,
                        Total = line.Total,
                        Note = line.Note,
                        Count = line.Count,
                        OperatingNO = line.OperatingNO
                    }).ToList()
                })
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Returns only ID and No for every invoice of the given type, in ascending No. The list is
        /// empty when the type has no invoices.
        /// </summary>
        public async Task<List<IDsListDto>> GetIDsList(MainInvoiceType_Output type)
        {
            return await _context.MainInvoice_OutPuts.Where(x => x.Type == type).OrderBy(x => x.No).Select(x => new IDsListDto()
            {
                ID = x.ID,
                No = x.No,
            }).ToListAsync();
        }

        /// <summary>
        /// Numbers run separately for each invoice type, starting at 1.
        /// </summary>
        public async Task<long> GetNewNo(MainInvoiceType_Output type)
        {
            // MaxAsync over an empty set throws, so the empty case is answered before it.
            if (!await _context.MainInvoice_OutPuts.Where(x => x.Type == type).AnyAsync())
            {
                // The count is per type, so the first sales return gets 1 even when sales already
                // reach 57.
                return 1;
            }
            // The maximum covers this type only, and gaps are left as they are. For example, sales
            // numbered 1, 2 and 5 give 6.
            return (await _context.MainInvoice_OutPuts.Where(x => x.Type == type).MaxAsync(x => x.No)) + 1;
        }

        /// <summary>
        /// Each line moves its Quantity and Count under its operating number (0 when it has none);
        /// IsMinus true takes them out of the warehouse, false puts them back.
        /// </summary>
        public Task UpdateStock(Guid WarehouseID, IEnumerable<MainInvoiceLine_OutPut> Lines, bool IsMinus)
            => MainInvoiceInPutRepository.UpdateStock(_itemStockRepository, WarehouseID, Lines, IsMinus);

        /// <summary>
        /// The customers' movement: sales, sales returns and exits per customer in the date range.
        /// Returns count negative. Each invoice's lines are followed by a total row.
        /// </summary>
        public async Task<List<ReportInputFromVendors_SpinningDTO>> ReportInputFromVendors(ReportInputFromVendorsFilter Filter)
        {
            // A Guid.Empty VendorID or WarehouseID, or a null VendorType, drops that filter. Both
            // date bounds are inclusive. Any type other than Sales or SalesReturn is reported as
            // an exit. For example, a return of 10 at PriceAfterDiscount 5 with CurrencyEqual 2
            // gives Count -10, Price 10 and Total -100. The database sorts the rows by date,
            // number and line before they are returned.
            var data = await _context.MainInvoiceLine_OutPuts
                .WhereIf(Filter.VendorID != Guid.Empty, x => x.Header.VendorID == Filter.VendorID)
                .WhereIf(Filter.VendorType != null, x => x.Header.Vendor!.VendorType == Filter.VendorType)
                .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.Header.WarehouseID == Filter.WarehouseID)
                .Where(x => x.Header.Date >= Filter.FromDate && x.Header.Date <= Filter.ToDate)
                .Select(x => new ReportInputFromVendors_SpinningDTO
                {
                    MainInvoiceID = x.HeaderID,
                    LineID = x.ID,
                    ItemID = x.ItemID,
                    Type = x.Header.Type == MainInvoiceType_Output.Sales ? ScreenType.Sales_Main
                        : x.Header.Type == MainInvoiceType_Output.SalesReturn ? ScreenType.SalesReturn_Main : ScreenType.Draining_Main,
                    MainInvoiceTypeName = x.Header.Type == MainInvoiceType_Output.Sales ? "مبيعات"
                        : x.Header.Type == MainInvoiceType_Output.SalesReturn ? "مرتجع مبيعات" : "إخراج",
                    VendorName = x.Header.Vendor!.Name,
                    Date = x.Header.Date,
                    No = x.Header.No,
                    DocNo = x.Header.DocNo,
                    ItemNo = x.Item.No,
                    ItemName = x.Item.Name,
                    // Count carries the line quantity, the amount the price applies to.
                    Count = x.Header.Type == MainInvoiceType_Output.SalesReturn ? -x.Quantity : x.Quantity,
                    Price = x.PriceAfterDiscount * x.Header.CurrencyEqual,
                    Total = (x.Header.Type == MainInvoiceType_Output.SalesReturn ? -x.Quantity : x.Quantity) * x.PriceAfterDiscount * x.Header.CurrencyEqual,
                    WarehouseName = x.Header.Warehouse.Name,
                    SortID = (int)x.Header.Type
                })
                .OrderBy(x => x.Date).ThenBy(x => x.No).ThenBy(x => x.LineID)
                .ToListAsync();

            // The sorted rows go to the input repository's static helper, and its result is
            // returned unchanged.
            return MainInvoiceInPutRepository.AddInvoiceTotals(data);
        }

        /// <summary>
        /// One row per line of the invoice, each repeating the header fields. An unknown id gives
        /// an empty list.
        /// </summary>
        public async Task<List<MainInvoice_OutPutReportDTO>> GetDetailsReportAsync(Guid id)
        {
            // The header fields reach each row through the Header join. TypeName falls back to the
            // exit label for any type other than Sales or SalesReturn. There is no OrderBy, so
            // rows come back in whatever order the database gives.
            return await _context.MainInvoiceLine_OutPuts.AsNoTracking()
                .Where(x => x.HeaderID == id)
                .Select(x => new MainInvoice_OutPutReportDTO
                {
                    WarehouseName = x.Header.Warehouse.Name,
                    CurrencyName = x.Header.Currency!.Name,
                    VendorName = x.Header.Vendor!.Name,
                    VendorNO = x.Header.Vendor!.No,
                    No = x.Header.No,
                    DocNo = x.Header.DocNo,
                    Date = x.Header.Date,
                    Note = x.Header.Notes,
                    DiscountPercent = x.Header.DiscountPercent,
                    DiscountAmount = x.Header.DiscountAmount,
                    DiscountTotal = x.Header.DiscountTotal,
                    NetAmount = x.Header.NetAmount,
                    TaxPercent = x.Header.TaxPercent,
                    NetAfterTax = x.Header.NetAfterTax,
                    Type = (int)x.Header.Type,
                    TypeName = x.Header.Type == MainInvoiceType_Output.Sales ? "فاتورة مبيعات"
                        : x.Header.Type == MainInvoiceType_Output.SalesReturn ? "فاتورة مرتجع مبيعات" : "إخراج",
                    ItemCategoryName = x.Item.Category.Name,
                    ItemName = x.Item.FullName,
                    ItemUnit = x.Item.UnitObject!.Name,
                    OperatingNO = x.OperatingNO,
                    Quantity = x.Quantity,
                    Count = x.Count,
                    Price = x.Price,
                    Total = x.Total,
                    Notes = x.Note
                })
                .ToListAsync();
        }

        /// <summary>
        /// Sales and sales-return lines in the date range (returns negative), narrowed by customer,
        /// item and operating number when they are set, plus their quantities grouped by category
        /// and thread number.
        /// </summary>
        public async Task<SalesReportDTO> SalesReport(SalesReportFilter filter, ShowCustomerFild ShowCustomerFild)
        {
            // This is a query that has not run yet. It is used twice below, so the data and the
            // grouping go to the database as two queries with identical filters. Exit invoices are
            // left out, and a null VendorID, ItemID or OperationNo skips that condition.
            var lines = _context.MainInvoiceLine_OutPuts.AsNoTracking()
                .Where(x => x.Header.Type == MainInvoiceType_Output.Sales || x.Header.Type == MainInvoiceType_Output.SalesReturn)
                .Where(x => x.Header.Date >= filter.FromDate && x.Header.Date <= filter.ToDate)
                .WhereIf(filter.VendorID != null, x => x.Header.VendorID == filter.VendorID)
                .WhereIf(filter.ItemID != null, x => x.ItemID == filter.ItemID)
                .WhereIf(filter.OperationNo != null, x => x.OperatingNO == filter.OperationNo);

            // The customer shows either as the name alone or as "No - Name", depending on
            // ShowCustomerFild. For a return, Quantity and Total are negated but Price stays
            // positive. For example, a return of 4 with Total 100 gives -4 and -100.
            var data = await lines
                .OrderBy(x => x.Header.Date).ThenBy(x => x.Header.No)
                .Select(x => new SalesReportDetialsDTO
                {
                    HeaderID = x.HeaderID,
                    InvoiceType = x.Header.Type == MainInvoiceType_Output.Sales ? "مبيعات" : "مرتجع مبيعات",
                    No = x.Header.No,
                    Date = x.Header.Date,
                    DocNo = x.Header.DocNo,
                    VendorName = ShowCustomerFild == ShowCustomerFild.Name ? x.Header.Vendor!.Name : x.Header.Vendor!.No + " - " + x.Header.Vendor!.Name,
                    ItemNo = x.Item.No,
                    ItemName = x.Item.Name,
                    OperatingNO = x.OperatingNO,
                    Quantity = x.Header.Type == MainInvoiceType_Output.SalesReturn ? -x.Quantity : x.Quantity,
                    Price = x.Price,
                    Total = x.Header.Type == MainInvoiceType_Output.SalesReturn ? -x.Total : x.Total
                })
                .ToListAsync();

            // Groups by category name and thread number, netting returns against sales. For
            // example, sales of 100 and a return of 30 in one group give 70. The groups come back
            // in no set order.
            var grouping = await lines
                .GroupBy(x => new { CategoryName = x.Item.Category.Name, x.Item.ThreadNumber })
                .Select(g => new SalesReportGroupingDTO
                {
                    ItemCategoryName = g.Key.CategoryName,
                    ThreadNumber = g.Key.ThreadNumber,
                    Quantity = g.Sum(x => x.Header.Type == MainInvoiceType_Output.SalesReturn ? -x.Quantity : x.Quantity)
                })
                .ToListAsync();

            // Data and grouping come from the same filtered lines, so their quantities match.
            return new SalesReportDTO { Data = data, DataGroping = grouping };
        }

        /// <summary>
        /// Numbers of the lots that still have produced stock in their output warehouse, as text,
        /// in lot order.
        /// </summary>
        public async Task<List<string>> GetLotIdListForSales()
        {
            // The subquery keeps a lot when any stock row in its output warehouse, under an
            // operating number equal to the lot's No, still holds a positive quantity. The number
            // is turned into text inside the query.
            return await _context.Lot
                .Where(lot => _context.ItemStock.Any(s => s.WarehouseID == lot.WarehouseID_Output && s.OperatingNO == lot.No && s.Quantity > 0))
                .OrderBy(lot => lot.No)
                .Select(lot => lot.No.ToString())
                .ToListAsync();
        }

        /// <summary>
        /// Customers ranked by the net quantity they bought in the date range (sales less sales
        /// returns), with the net amount.
        /// </summary>
        public async Task<List<ReportMostFrequentCustomersDTO>> ReportMostFrequentCustomers(ReportMostFrequentCustomersFilter filter, ShowCustomerFild ShowCustomerFild)
        {
            // Groups per customer with sales minus returns for both quantity and amount. For
            // example, sales of 50 and returns of 80 give -30, so such customers sort last under
            // the descending order.
            var rows = await _context.MainInvoiceLine_OutPuts.AsNoTracking()
                .Where(x => x.Header.Type == MainInvoiceType_Output.Sales || x.Header.Type == MainInvoiceType_Output.SalesReturn)
                .Where(x => x.Header.Date >= filter.FromDate && x.Header.Date <= filter.ToDate)
                .GroupBy(x => new { x.Header.VendorID, x.Header.Vendor!.Name, x.Header.Vendor!.No })
                .Select(g => new
                {
                    g.Key.VendorID,
                    g.Key.Name,
                    g.Key.No,
                    TotalQuantity = g.Sum(x => x.Header.Type == MainInvoiceType_Output.SalesReturn ? -x.Quantity : x.Quantity),
                    TotalAmount = g.Sum(x => x.Header.Type == MainInvoiceType_Output.SalesReturn ? -x.Total : x.Total)
                })
                .OrderByDescending(x => x.TotalQuantity)
                .ToListAsync();

            // This mapping runs in memory after the query. In "No - Name" mode, C# concatenation
            // with a null name gives "No - " rather than null, so the ?? "" only has an effect in
            // Name mode when the name is null.
            return rows.Select(x => new ReportMostFrequentCustomersDTO
            {
                VendorID = x.VendorID,
                VendorName = (ShowCustomerFild == ShowCustomerFild.Name ? x.Name : x.No + " - " + x.Name) ?? "",
                TotalQuantity = x.TotalQuantity,
                TotalAmount = x.TotalAmount
            }).ToList();
        }

        /// <summary>
        /// Gives the invoices of one type the numbers 1, 2, 3, … in date order (then by their old
        /// number), closing the gaps that deletions leave.
        /// </summary>
        public async Task ReNumberInvoice(MainInvoiceType_Output type)
        {
            // The entities are loaded with tracking, so changing No marks them as modified for the
            // save below.
            var invoices = await _context.MainInvoice_OutPuts
                .Where(x => x.Type == type)
                .OrderBy(x => x.Date).ThenBy(x => x.No)
                .ToListAsync();

            long no = 1;
            foreach (var invoice in invoices)
            {
                // Numbers follow date order, not the old number. For example, old numbers 3, 9 and
                // 7 on dates that sort them as 3, 7, 9 become 1, 2 and 3. An invoice dated earlier
                // than the others takes a lower number even if its old number was higher.
                invoice.No = no++;
            }
            // All the new numbers are written in a single SaveChanges call. When the type has no
            // invoices, nothing changes.
            await _context.SaveChangesAsync();
        }
    }
}
