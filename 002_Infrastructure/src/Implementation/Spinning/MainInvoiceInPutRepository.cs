/*
 * Reads, numbers and reports the spinning input invoices and moves their lines into item stock,
 * building on the generic repository for the invoice header entity. The detail and report methods
 * project straight from the context into DTOs, so each runs one SQL query and nothing gets
 * tracked. Stock changes go through UpdateStock, which hands each line to the injected item stock
 * repository. The vendor report builds its rows in SQL and then passes them to AddInvoiceTotals,
 * which puts a total row after each invoice.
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
    /// Repository for the spinning input invoices (first inventory, purchases, purchase returns and
    /// entries), told apart by their Type and numbered separately per type.
    /// </summary>
    public class MainInvoiceInPutRepository : RepositoryBase<MainInvoice_InPut>, IMainInvoiceInPutRepository
    {
        /// <summary>
        /// Used only by UpdateStock.
        /// </summary>
        private readonly IItemStockRepository _itemStockRepository;

        public MainInvoiceInPutRepository(AppDbContext context, IItemStockRepository itemStockRepository) : base(context)
        {
            // The context goes to the base repository, whose _context the queries below use.
            _itemStockRepository = itemStockRepository;
        }

        /// <summary>
        /// Returns null when no invoice has this id.
        /// </summary>
        public async Task<MainInvoiceInPutDTO?> GetOneMainInvoiceWithDetailsAsync(Guid id)
        {
            // The projection is translated to SQL, and the lines are loaded in the same query.
            // Navigation values in a projection are read through joins, so a missing currency or
            // vendor yields a null name rather than an exception, despite the null-forgiving
            // operators.
            return await _context.MainInvoice_InPuts
                .Where(x => x.ID == id)
                .Select(x => new MainInvoiceInPutDTO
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
                    Lines = x.Lines.Select(line => new MainInvoiceLineInPutDto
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

        public async Task<List<IDsListDto>> GetIDsList(MainInvoiceType_Input type)
        {
            // Reads only ID and No for invoices of the given type, in ascending No order.
            return await _context.MainInvoice_InPuts.Where(x => x.Type == type).OrderBy(x => x.No).Select(x => new IDsListDto()
            {
                ID = x.ID,
                No = x.No,
            }).ToListAsync();
        }

        /// <summary>
        /// Numbers run separately for each invoice type: the first invoice of a type gets 1, and a
        /// type whose highest No is 41 gets 42.
        /// </summary>
        public async Task<long> GetNewNo(MainInvoiceType_Input type)
        {
            // MaxAsync over an empty set throws, so the empty case is answered before it.
            if (!await _context.MainInvoice_InPuts.Where(x => x.Type == type).AnyAsync())
            {
                return 1;
            }
            // Only invoices of the requested type take part in the maximum, so numbers of other
            // types never raise it.
            return (await _context.MainInvoice_InPuts.Where(x => x.Type == type).MaxAsync(x => x.No)) + 1;
        }

        /// <summary>
        /// Each line moves its Quantity and Count under its operating number (0 when it has none);
        /// IsMinus true takes them out of the warehouse, false puts them in.
        /// </summary>
        public Task UpdateStock(Guid WarehouseID, IEnumerable<MainInvoiceLine_InPut> Lines, bool IsMinus)
            => UpdateStock(_itemStockRepository, WarehouseID, Lines, IsMinus);

        /// <summary>
        /// This static form takes the stock repository as an argument and accepts the base
        /// MainInvoiceLine type, so it runs without a repository instance. Lines are applied one at
        /// a time, each awaited before the next. If a call throws, the lines before it have already
        /// been passed on.
        /// </summary>
        internal static async Task UpdateStock(IItemStockRepository itemStockRepository, Guid WarehouseID, IEnumerable<MainInvoiceLine> Lines, bool IsMinus)
        {
            foreach (var line in Lines)
            {
                await itemStockRepository.UpdateStockStandard(WarehouseID,
                    line.ItemID,
                    line.OperatingNO.GetValueOrDefault(),
                    line.Quantity,
                    line.Count,
                    IsMinus);
            }
        }

        /// <summary>
        /// Purchases, purchase returns and entries per vendor in the date range (first inventory is
        /// left out). Returns count negative. Each invoice's lines are followed by a total row.
        /// </summary>
        public async Task<List<ReportInputFromVendors_SpinningDTO>> ReportInputFromVendors(ReportInputFromVendorsFilter Filter)
        {
            // Guid.Empty in VendorID or WarehouseID, and a null VendorType, make the condition
            // given to that WhereIf false. The date range includes both ends. Because first
            // inventory is filtered out, any type other than purchases and purchase returns gets
            // the entry screen and name. Price is the discounted price times CurrencyEqual, and
            // Total uses the signed quantity. A return of 5 at 10 with CurrencyEqual 2 gives Count
            // -5, Price 20 and Total -100. Rows come out ordered by date, invoice number and line
            // id.
            var data = await _context.MainInvoiceLine_InPuts
                .WhereIf(Filter.VendorID != Guid.Empty, x => x.Header.VendorID == Filter.VendorID)
                .WhereIf(Filter.VendorType != null, x => x.Header.Vendor!.VendorType == Filter.VendorType)
                .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.Header.WarehouseID == Filter.WarehouseID)
                .Where(x => x.Header.Date >= Filter.FromDate && x.Header.Date <= Filter.ToDate)
                .Where(x => x.Header.Type != MainInvoiceType_Input.FirstInventory)
                .Select(x => new ReportInputFromVendors_SpinningDTO
                {
                    MainInvoiceID = x.HeaderID,
                    LineID = x.ID,
                    ItemID = x.ItemID,
                    Type = x.Header.Type == MainInvoiceType_Input.Purchases ? ScreenType.Purchase_Main
                        : x.Header.Type == MainInvoiceType_Input.PurchaseReturn ? ScreenType.PurchaseReturn_Main : ScreenType.EntryInvoiceSpinning,
                    MainInvoiceTypeName = x.Header.Type == MainInvoiceType_Input.Purchases ? "مشتريات"
                        : x.Header.Type == MainInvoiceType_Input.PurchaseReturn ? "مرتجع مشتريات" : "إدخال",
                    VendorName = x.Header.Vendor!.Name,
                    Date = x.Header.Date,
                    No = x.Header.No,
                    DocNo = x.Header.DocNo,
                    ItemNo = x.Item.No,
                    ItemName = x.Item.Name,
                    // Count carries the line quantity, the amount the price applies to.
                    Count = x.Header.Type == MainInvoiceType_Input.PurchaseReturn ? -x.Quantity : x.Quantity,
                    Price = x.PriceAfterDiscount * x.Header.CurrencyEqual,
                    Total = (x.Header.Type == MainInvoiceType_Input.PurchaseReturn ? -x.Quantity : x.Quantity) * x.PriceAfterDiscount * x.Header.CurrencyEqual,
                    WarehouseName = x.Header.Warehouse.Name,
                    SortID = (int)x.Header.Type
                })
                .OrderBy(x => x.Date).ThenBy(x => x.No).ThenBy(x => x.LineID)
                .ToListAsync();

            // Total rows are added in memory, after the query has run.
            return AddInvoiceTotals(data);
        }

        /// <summary>
        /// One row per line of the invoice, each repeating the header fields. An unknown id gives
        /// an empty list.
        /// </summary>
        public async Task<List<MainInvoice_InputReportDTO>> GetDetailsReportAsync(Guid id)
        {
            // The query starts from the lines, so an invoice without lines also gives an empty
            // list. TypeName falls through to the entry label for any type not matched before it.
            return await _context.MainInvoiceLine_InPuts.AsNoTracking()
                .Where(x => x.HeaderID == id)
                .Select(x => new MainInvoice_InputReportDTO
                {
                    WarehouseName = x.Header.Warehouse.Name,
                    CurrencyName = x.Header.Currency!.Name,
                    VendorName = x.Header.Vendor!.Name,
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
                    TypeName = x.Header.Type == MainInvoiceType_Input.FirstInventory ? "بضاعة أول المدة"
                        : x.Header.Type == MainInvoiceType_Input.Purchases ? "فاتورة مشتريات"
                        : x.Header.Type == MainInvoiceType_Input.PurchaseReturn ? "فاتورة مرتجع مشتريات" : "إدخال",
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
        /// Puts a total row after the lines of each invoice, in the order the rows came. The total
        /// row carries the invoice id, type, count and total only.
        /// </summary>
        internal static List<ReportInputFromVendors_SpinningDTO> AddInvoiceTotals(List<ReportInputFromVendors_SpinningDTO> data)
        {
            var groupedData = new List<ReportInputFromVendors_SpinningDTO>();
            // Enumerable.GroupBy keeps groups in the order of each key's first row, and rows in
            // their incoming order within each group, so invoices keep the report order. Type is
            // part of the key so that the total row can carry it.
            foreach (var Parent in data.GroupBy(x => new { x.MainInvoiceID, x.No, x.Type }))
            {
                groupedData.AddRange(Parent);
                // Lines with Count 5 and 3 and Total 50 and 30 give a total row with Count 8 and
                // Total 80. SortID is copied from the invoice's first line, so the total row keeps
                // its invoice's type value.
                groupedData.Add(new ReportInputFromVendors_SpinningDTO
                {
                    MainInvoiceID = Parent.Key.MainInvoiceID,
                    Type = Parent.Key.Type,
                    MainInvoiceTypeName = "الإجمالي",
                    Count = Parent.Sum(x => x.Count),
                    Total = Parent.Sum(x => x.Total),
                    SortID = Parent.First().SortID
                });
            }
            return groupedData;
        }
    }
}
