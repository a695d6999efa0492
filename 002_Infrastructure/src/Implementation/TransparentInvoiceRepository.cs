/*
 * Reads, numbers and applies transparent invoices, each a header with item lines linking a source
 * and a destination warehouse. Queries run against the database context held by the base
 * repository. One query projects a single invoice and its lines into a DTO, and another flattens
 * lines into report rows. GetNewNo derives the next invoice number, and UpdateStock hands each
 * line to the item stock repository, with a flag choosing whether stock is added or removed.
 */
using DomainServices.Entities.Spinning;
using DomainServices.Dto.Spinning;
using DomainServices.Interface.Spinning;
using DomainServices.Entities.SpinningEntities;
using Microsoft.AspNetCore.Identity;
using DomainServices.Interface.General;
using DomainServices.Dto.General;
using Infrastructure.Implementation.SparePart;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation;

public class TransparentInvoiceRepository : InvoiceBaseRepo<Transparent_invoice>,ITransparent_invoiceRepository
{

    private readonly ISettingRepository _SettingRepository;
    /// <summary>
    /// Only UpdateStock uses this, to change stock quantities.
    /// </summary>
    private readonly IItemStockRepository _itemStockRepository;

    /// <summary>
    /// The context goes to the base class, which exposes it as _context for every query here.
    /// </summary>
    public TransparentInvoiceRepository(AppDbContext context, ISettingRepository settingRepository, IItemStockRepository itemStockRepository) : base(context)
    {
        _SettingRepository = settingRepository;
        _itemStockRepository = itemStockRepository;
    }

    public async Task<Transparent_invoiceDTO> GetOneTransparentInvoiceWithDetailsAsync(Guid id)
    {
        // The header and its lines are projected in a single query through the nested Select.
        // FirstOrDefaultAsync returns null when no invoice has this ID.
        return await ((IQueryable<Transparent_invoice>)_context.Transparent_Invoice.Include(x => x.Lines).ThenInclude(x => x.Item).ThenInclude(x => x.UnitObject))
            .Where(transparent_invoice=>transparent_invoice.ID == id)
            .Select(transparent_invoice => new Transparent_invoiceDTO
            {
                CurrencyID = transparent_invoice.Currency.ID,
                WarehouseToID = transparent_invoice.WarehouseTo.ID,
                WarehouseFromID = transparent_invoice.WarehouseFrom.ID,

                ID = transparent_invoice.ID,
                No=transparent_invoice.No,

                CurrencyName = transparent_invoice.Currency.Name,
                WarehouseFromName = transparent_invoice.WarehouseFrom.Name,
                WarehouseToName = transparent_invoice.WarehouseTo.Name,

                Notes=transparent_invoice.Notes,
                CurrencyEqual = transparent_invoice.CurrencyEqual,
                ExchangeRate = transparent_invoice.ExchangeRate,
                Date=transparent_invoice.Date,
                Total=transparent_invoice.Total,
                Lines = transparent_invoice.Lines
                    .Select(line => new Transparent_invoiceLineDto
                    {
                        ItemID = line.Item.ID,
                        OperatingNO = line.OperatingNO,
                        ItemName = line.Item.FullName,
                        Price = line.Price,
                        Note = line.Note,
                        Quantity = line.Quantity,
                        Count = line.Count,
                        Total = line.Total,
                        ItemUnit = line.Item.UnitObject.Name,
                        ItemCategoryName=line.Item.Category.Name,

                    })
                    .ToList()
            })
            .FirstOrDefaultAsync();
    }

    public async Task<long> GetNewNo()
    {
        // An empty table gives 1 before MaxAsync runs, so the maximum is never taken over zero
        // rows.
        if (!await _context.Transparent_Invoice.AnyAsync())
            return 1;

        var maxNo = await _context.Transparent_Invoice.MaxAsync(x => x.No);

        // For example, if the highest existing number is 41, the next number is 42. Numbers come
        // from the current maximum, so gaps left by deleted invoices are not reused.
        return maxNo+1;
    }

    /// <summary>
    /// The caller picks the warehouse and the direction. IsMinus is passed unchanged to the stock
    /// repository for each line, and an empty Lines sequence changes nothing.
    /// </summary>
    public async Task UpdateStock(Guid WarehouseID, IEnumerable<Transparent_invoiceLine> Lines, bool IsMinus)
    {
        foreach (var line in Lines)
        {
            // Lines are applied one at a time, each awaited before the next. A null OperatingNO is
            // sent as the default value of its type.
            await _itemStockRepository.UpdateStockTransparent(WarehouseID,
                line.ItemID,
                line.OperatingNO.GetValueOrDefault(),
                line.Quantity,
                line.Count,
                IsMinus);
        }
    }
    /// <summary>
    /// Each line of the invoice becomes one report row, and the header's date, warehouses,
    /// currency, number and notes are repeated on every row. The rows are not tracked by the
    /// context. When the invoice has no lines or does not exist, the result is an empty list rather
    /// than null.
    /// </summary>
    public async Task<List<TransparentInvoiceReportDTO>> GetDetailsReportAsync(Guid id)
    {
        return await _context.Transparent_InvoiceLines.AsNoTracking()
                            .Include(x => x.Item).ThenInclude(x => x.Category)
                            .Include(x => x.Header).ThenInclude(x => x.WarehouseFrom)
                            .Include(x => x.Header).ThenInclude(x => x.WarehouseTo)
                            .Include(x => x.Header).ThenInclude(x => x.Currency)
                            .Where(x => x.HeaderID == id)
                            .Select(x => new TransparentInvoiceReportDTO
                            {
                                ItemCategoryName = x.Item.Category.Name,
                                ItemName = x.Item.FullName,
                                Price = x.Price,
                                Notes = x.Note,
                                Quantity = x.Quantity,
                                Count=x.Count,
                                Total = x.Total,
                                ItemUnit = x.Item.UnitObject.Name,
                                OperatingNO=x.OperatingNO,

                                // general Invoice information
                                Date=x.Header.Date,
                                WarehouseFromName=x.Header.WarehouseFrom.Name,
                                WarehouseToName=x.Header.WarehouseTo.Name,
                                CurrencyName=x.Header.Currency.Name,
                                No=x.Header.No,
                                Note=x.Header.Notes
                            })
                            .ToListAsync();
    }

}
