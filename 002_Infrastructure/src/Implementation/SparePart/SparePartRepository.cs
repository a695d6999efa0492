/*
 * Reads spare-part data for the stock screens: the catalogue tree, search lists with stock and
 * price, new part numbers, and per-warehouse movement statements. Stock figures come from one of
 * two stock tables. The setting repository's FIFO flag picks the table on each call, so the same
 * part can show different counts under different settings. Purchase prices are count-weighted
 * averages of entry note lines, converted by the header currency factor. The movement statement
 * first computes an opening balance from five movement sources before the start date. It then adds
 * the rows inside the range and walks them in order to fill a running balance.
 */
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using DomainServices.Interface.General;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.SparePart
{
    /// <summary>
    /// Built on RepositoryBase, which supplies the _context, GetQueryable and IsRecordUsed members
    /// used below.
    /// </summary>
    public class SparePartRepository : RepositoryBase<DomainServices.Entities.SparePartEntities.SparePart>, ISparePartRepository
    {
        /// <summary>
        /// Supplies the UseFifoInSparePart flag, which decides whether SparePartStockFifo or
        /// SparePartStock is read in the four stock-reading methods.
        /// </summary>
        private readonly ISettingRepository _SettingRepository;
        public SparePartRepository(AppDbContext context, ISettingRepository SettingRepository) : base(context)
        {
            _SettingRepository = SettingRepository;
        }

        /// <summary>
        /// Parts and categories are merged into one flat list, with ParentId carrying the
        /// hierarchy: a part points to its category and a category to its parent category.
        /// </summary>
        public async Task<List<SparePartTreeDTO>> GetSparePartTree()
        {
            // Type is a string, so ordering by it puts categories ("0") before parts ("1"), and
            // each group is then sorted by parent.
            return await GetQueryable().Select(x => new SparePartTreeDTO
            {
                ParentId = x.CategoryID,
                ID = x.ID,
                NO = x.No,
                Name = x.Name,
                Type = "1"
            }).AsNoTracking().Concat(_context.SparePartCategory.Select(x => new SparePartTreeDTO
            {
                ParentId = x.ParentID,
                ID = x.ID,
                NO = x.No,
                Name = x.Name,
                Type = "0"
            }).AsNoTracking()).OrderBy(x=>x.Type).ThenBy(x=>x.ParentId).ToListAsync();
        }
        public async Task<List<SparePartSearchListDTO>> SparePartSearchList(string search, bool ShowJustItemsHaveBalance)
        {
            // Count and LastPurchasePrice start at zero and are filled in memory after the query
            // runs, because they come from separate aggregate queries.
            var query = _context.SpareParts.AsNoTracking().Select(spare => new SparePartSearchListDTO
            {
                ID = spare.ID,
                No = spare.No,
                Name = spare.Name,
                CategoryName = spare.Category.Name,
                OriginalName = spare.OriginalName,
                Barcode = spare.Barcode,
                Unit = spare.UnitObject.Name,
                SerialNumber = spare.SerialNumber,
                PartNumber = spare.PartNumber,
                Specifications = spare.Specifications,
                Count = 0,
                LastPurchasePrice = 0,
            });

            // An empty or null search returns every part, not nothing.
            if (!string.IsNullOrEmpty(search))
            {
                // The combined form matches the display text a user sees, so typing "12001 -
                // Bearing" finds that part just as "120" or a category name would.
                query = query.Where(x => x.No.ToString().Contains(search) || (x.No + " - " + x.Name).Contains(search) || x.CategoryName.Contains(search));
            }

            // Materialized here so the stock and price figures can be attached to each DTO in
            // memory.
            var list = await query.ToListAsync();

            // Stock is summed over all warehouses per part, so the count is a total across
            // warehouses, not the balance of any one of them.
            if (await _SettingRepository.UseFifoInSparePart() == false)
            {
                var groupedStock = await _context.SparePartStock.AsNoTracking()
                    .GroupBy(x => x.SparePartID).Select(g => new
                    {
                        SparePartID = g.Key,
                        Count = g.Sum(x => x.Count)
                    }).ToListAsync();

                // A part with no stock rows keeps the initial Count of 0.
                foreach (var item in list)
                {
                    var stock = groupedStock.FirstOrDefault(gs => gs.SparePartID == item.ID);
                    if (stock != null)
                    {
                        item.Count = stock.Count;
                    }
                }
            }
            else
            {
                // Same per-part totals as the other branch, read from the FIFO stock table
                // instead.
                var groupedStock = await _context.SparePartStockFifo.AsNoTracking()
                    .GroupBy(x => x.SparePartID).Select(g => new
                    {
                        SparePartID = g.Key,
                        Count = g.Sum(x => x.Count)
                    }).ToListAsync();

                foreach (var item in list)
                {
                    var stock = groupedStock.FirstOrDefault(gs => gs.SparePartID == item.ID);
                    if (stock != null)
                    {
                        item.Count = stock.Count;
                    }
                }
            }
            // Average prices are loaded for every part, not only the listed ones, and matched to
            // the list in memory.
            var LastPrices = await GetAveragePriceSparePart().ToListAsync();

            foreach (var item in list)
            {
                var lp = LastPrices.FirstOrDefault(lp => lp.SparePartID == item.ID);
                // A part with no entry note lines keeps LastPurchasePrice 0.
                if (lp != null) item.LastPurchasePrice = (decimal?)Math.Round(lp?.LastPrice ?? 0, 2);
            }

            // Passes ShowJustItemsHaveBalance to WhereIf with a positive-count predicate, so zero
            // and negative totals are the ones dropped when it is set.
            return list.WhereIf(ShowJustItemsHaveBalance, x => x.Count > 0).ToList();
        }
        /// <summary>
        /// Returns an untranslated query: nothing runs until the caller enumerates it, as
        /// SparePartSearchList does with ToListAsync.
        /// </summary>
        public IQueryable<LastPriceDTO> GetAveragePriceSparePart()
        {
            try
            {
                // Lines whose header is soft-deleted are excluded, but every header type is
                // averaged, purchase returns included.
                var query = _context.EntryNoteLines
                    .AsNoTracking()
                    .Include(x => x.Header)
                    .Where(x => !x.Header.IsDeleted);

                // Total converts each line to the base currency: price after discount × count ×
                // CurrencyEqual.
                var aggregatedQuery = query.Select(line => new
                {
                    line.SparePartID,
                    line.Count,
                    Total = line.PriceAfterDiscount * line.Count * line.Header.CurrencyEqual
                })
                                           .GroupBy(line => line.SparePartID)
                                           .Select(group => new LastPriceDTO
                                           {
                                               SparePartID = group.Key,
                                               LastPrice = group.Sum(g => g.Count) == 0 ? 0 : Math.Round((decimal)group.Sum(g => g.Total) / group.Sum(g => g.Count), 2)
                                           });

                return aggregatedQuery;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Synchronous single-part version of the same weighted average. Unlike
        /// GetAveragePriceSparePart, it filters out purchase returns and does not filter on
        /// IsDeleted.
        /// </summary>
        public decimal GetLastPriceSparePart(Guid ID)
        {
            var query = _context.EntryNoteLines
                .AsNoTracking()
                .Where(x => x.Header.Type != EntryNoteType.PurchaseReturn)
                .Where(x => x.SparePartID == ID);

            var aggregatedQuery = query.Select(line => new
            {
                line.SparePartID,
                line.Count,
                Total = line.PriceAfterDiscount * line.Count * line.Header.CurrencyEqual
            })
                                        .GroupBy(line => line.SparePartID)
                                        .Select(group => new
                                        {
                                            LastPrice = group.Sum(g => g.Count) == 0 ? 0 : Math.Round((decimal)group.Sum(g => g.Total) / group.Sum(g => g.Count), 2)
                                        });

            // There is at most one group because the query is already filtered to one part ID.
            var result = aggregatedQuery.FirstOrDefault();

            if (result == null)
            {
                // No qualifying lines means no group, so the price is reported as 0.
                return 0;
            }
            else
                return result.LastPrice;
        }
        /// <summary>
        /// Returns the first part where any of eight fields equals the search text exactly.
        /// Category and unit are loaded with it, and nothing is tracked for saving.
        /// </summary>
        public async Task<DomainServices.Entities.SparePartEntities.SparePart> SparePartSearch(string Search)
        {
            return await _context.SpareParts.Include(x => x.Category).Include(x => x.UnitObject).AsNoTracking().FirstOrDefaultAsync(x =>
                x.No.ToString().Equals(Search) ||
                x.No + " - " + x.Name == Search ||
                x.Name.Equals(Search) ||
                x.OriginalName.Equals(Search) ||
                x.Barcode.Equals(Search) ||
                x.UnitObject.Name.Equals(Search) ||
                x.SerialNumber.Equals(Search) ||
                x.PartNumber.Equals(Search));
        }
        /// <summary>
        /// Part numbers are the category number followed by a three-digit sequence within that
        /// category.
        /// </summary>
        public async Task<long> GetNo(Guid CategoryID)
        {
            // An unknown category ID falls back to 1 as the prefix.
            var CategoryNo = _context.SparePartCategory.Find(CategoryID)?.No ?? 1;
            if (!await _context.SpareParts.AsNoTracking().AnyAsync(x => x.CategoryID == CategoryID))
            {
                // The first part in category 12 gets 12001.
                return Convert.ToInt64($"{CategoryNo}001");
            }

            // Later parts continue from the highest existing number, so 12007 is followed by
            // 12008, and gaps left by deleted parts are not reused.
            return _context.SpareParts.AsNoTracking().Where(x => x.CategoryID == CategoryID).Max(x => x.No).IsNull(1) + 1;
        }
        /// <summary>
        /// Returns all part names, including any duplicates, with no ordering.
        /// </summary>
        public async Task<List<string>> GetNameList()
        {
            return await _context.SpareParts.AsNoTracking().Select(x => x.Name).ToListAsync();
        }
        /// <summary>
        /// Only stock rows with a positive count contribute, so dates of exhausted batches are left
        /// out. Dates may repeat or be null.
        /// </summary>
        public async Task<List<DateTime?>> GetSparePartStockProductionDateList(Guid SparePartID, Guid WarehouseID)
        {
            if (await _SettingRepository.UseFifoInSparePart() == true)
                return await _context.SparePartStockFifo.AsNoTracking().Where(x => x.SparePartID == SparePartID && x.WarehouseID == WarehouseID && x.Count > 0).Select(x => x.ProductionDate).ToListAsync();

            return await _context.SparePartStock.AsNoTracking().Where(x => x.SparePartID == SparePartID && x.WarehouseID == WarehouseID && x.Count > 0).Select(x => x.ProductionDate).ToListAsync();
        }
        /// <summary>
        /// Computes the balance before FromDate for one part in one warehouse as total incoming
        /// minus total outgoing across all movement sources.
        /// </summary>
        private async Task<decimal> GetOldBalanceForStatment(DateTime FromDate, Guid SpareID, Guid WarehouseID) // رصيد أول المدة
        {
            // For entry notes, the direction comes from the header type. A purchase return counts
            // as outgoing and every other type counts as incoming.
            var OldBalanceList1 = _context.EntryNoteLines.AsNoTracking().Include(x => x.Header).Join(_context.EntryNotes.AsNoTracking(), entry => entry.HeaderID, entryNote => entryNote.ID, (entry, entryNote) => new SparePartStatmentOldBalanceDTO
            {
                SparePartID = entry.SparePartID,
                WarehouseID = entry.Header.WarehouseID,
                MovementDate = entryNote.Date,
                EnterCount = entry.Header.Type != EntryNoteType.PurchaseReturn ? entry.Count : null,
                ExitCount = entry.Header.Type == EntryNoteType.PurchaseReturn ? entry.Count : null,
            });

            // Exit notes always count as outgoing.
            var OldBalanceList2 = _context.ExitNoteLines.AsNoTracking().Join(_context.ExitNotes.AsNoTracking(), exit => exit.HeaderID, exitNote => exitNote.ID, (exit, exitNote) => new SparePartStatmentOldBalanceDTO
            {
                SparePartID = exit.SparePartID,
                WarehouseID = exitNote.WarehouseID,
                MovementDate = exitNote.Date,
                EnterCount = null,
                ExitCount = exit.Count,
            });

            // Sales returns count as incoming. Every other sales invoice type counts as outgoing.
            var OldBalanceList3 = _context.salesInvoiceLineSparePart.AsNoTracking().Join(_context.SalesInvoiceSparePart.AsNoTracking(), line => line.HeaderID, salesinvoice => salesinvoice.ID, (line, salesinvoice) => new SparePartStatmentOldBalanceDTO
            {
                SparePartID = line.SparePartID,
                WarehouseID = salesinvoice.WarehouseID,
                MovementDate = salesinvoice.Date,
                EnterCount = salesinvoice.Type == SalesInvoiceSparePartType.SalesReturn ? line.Count : null,
                ExitCount = salesinvoice.Type == SalesInvoiceSparePartType.SalesReturn ? null : line.Count,
            });
            // A transfer is projected twice: this copy is incoming for the destination warehouse.
            var OldBalanceList4 = _context.TransparentInvoiceLinesSparePart.AsNoTracking().Join(_context.TransparentInvoiceSparePart.AsNoTracking(), Lines => Lines.HeaderID, Header => Header.ID, (Lines, Header) => new SparePartStatmentOldBalanceDTO
            {
                SparePartID = Lines.SparePartID,
                WarehouseID = Header.WarehouseToID,
                MovementDate = Header.Date,
                EnterCount = Lines.Count,
                ExitCount = null,
            });
            // This copy is outgoing for the source warehouse. The warehouse filter later keeps
            // whichever copy applies.
            var OldBalanceList5 = _context.TransparentInvoiceLinesSparePart.AsNoTracking().Join(_context.TransparentInvoiceSparePart.AsNoTracking(), Lines => Lines.HeaderID, Header => Header.ID, (Lines, Header) => new SparePartStatmentOldBalanceDTO
            {
                SparePartID = Lines.SparePartID,
                WarehouseID = Header.WarehouseFromID,
                MovementDate = Header.Date,
                EnterCount = null,
                ExitCount = Lines.Count,
            });

            // The five sources share one DTO shape, so they can be concatenated and filtered as a
            // single query.
            var OldBalanceLists = OldBalanceList1.Concat(OldBalanceList2).Concat(OldBalanceList3).Concat(OldBalanceList4).Concat(OldBalanceList5);

            try
            {
                // Strictly before FromDate, so movements on FromDate itself appear in the
                // statement rows and are not counted twice.
                var OldBalanceList = await OldBalanceLists.Where(x=>x.SparePartID == SpareID).Where(x => x.WarehouseID == WarehouseID).Where(x => x.MovementDate < FromDate).Select(x=> new { x.EnterCount, x.ExitCount }).ToListAsync();

                // With 10 units entered and 3 exited before FromDate, the opening balance is 7.
                // Null sides count as 0.
                return OldBalanceList.Sum(x => (decimal)(x.EnterCount ?? 0) - (decimal)(x.ExitCount ?? 0));
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Movement card of one part in one warehouse: an opening row with the balance before
        /// FromDate, then every entry, exit, sale and transfer from FromDate to ToDate in date
        /// order, each with the running balance.
        /// </summary>
        public async Task<List<SparePartStatmentDTO>> GetSparePartStatment(DateTime FromDate, DateTime ToDate, Guid SpareID, Guid WarehouseID)
        {
            // An unknown part returns an empty list, not even an opening row.
            var part = await _context.SpareParts.AsNoTracking().FirstOrDefaultAsync(x => x.ID == SpareID);
            if (part == null)
                return new List<SparePartStatmentDTO>();

            // Both range ends are inclusive, matching the strict less-than used for the opening
            // balance.
            var entries = await _context.EntryNoteLines.AsNoTracking()
                .Where(x => x.SparePartID == SpareID && x.Header.WarehouseID == WarehouseID && x.Header.Date >= FromDate && x.Header.Date <= ToDate)
                .Select(x => new SparePartStatmentDTO
                {
                    Type = x.Header.Type == EntryNoteType.OpenningBlance ? ScreenType.EntryNote_FirstInventory : x.Header.Type == EntryNoteType.PurchaseOrder ? ScreenType.EntryNoteWithPurchaseOrder : x.Header.Type == EntryNoteType.PurchaseReturn ? ScreenType.PurchaseReturnSparePart : ScreenType.EntryNote,
                    TypeName = x.Header.Type == EntryNoteType.OpenningBlance ? "مذكرة أول المدة قطع غيار" : x.Header.Type == EntryNoteType.PurchaseOrder ? "مذكرة إدخال - من طلب شراء" : x.Header.Type == EntryNoteType.PurchaseReturn ? "فاتورة مرتجع شراء" : "مذكرة إدخال",
                    ID = x.HeaderID,
                    WarehouseID = x.Header.WarehouseID,
                    MovementDate = x.Header.Date,
                    No = x.Header.No,
                    EnterCount = x.Header.Type != EntryNoteType.PurchaseReturn ? x.Count : null,
                    ExitCount = x.Header.Type == EntryNoteType.PurchaseReturn ? x.Count : null,
                    Price = x.Price,
                    Total = x.Total,
                    PartName = "",
                    Section = "",
                    Machine = "",
                    Notes = x.Notes,
                    SortID = 1
                }).ToListAsync();

            // Exit rows also carry section, machine and technician names for the statement.
            var exits = await _context.ExitNoteLines.AsNoTracking()
                .Where(x => x.SparePartID == SpareID && x.Header.WarehouseID == WarehouseID && x.Header.Date >= FromDate && x.Header.Date <= ToDate)
                .Select(x => new SparePartStatmentDTO
                {
                    Type = ScreenType.ExitNote,
                    TypeName = "مذكرة إخراج",
                    ID = x.HeaderID,
                    WarehouseID = x.Header.WarehouseID,
                    MovementDate = x.Header.Date,
                    No = x.Header.No,
                    ExitCount = x.Count,
                    Price = x.Price,
                    Total = x.Total,
                    PartName = "",
                    Section = x.Section.Name ?? "",
                    Machine = x.Machine.Name,
                    Technician = x.Technician.Name,
                    Notes = x.Notes,
                    SortID = 3
                }).ToListAsync();

            // The direction rule matches the opening-balance query, so the running balance stays
            // consistent with it.
            var sales = await _context.salesInvoiceLineSparePart.AsNoTracking()
                .Where(x => x.SparePartID == SpareID && x.Header.WarehouseID == WarehouseID && x.Header.Date >= FromDate && x.Header.Date <= ToDate)
                .Select(x => new SparePartStatmentDTO
                {
                    Type = x.Header.Type == SalesInvoiceSparePartType.SalesReturn ? ScreenType.SalesReturnInvoiceSparePart : ScreenType.SalesInvoiceSparePart,
                    TypeName = x.Header.Type == SalesInvoiceSparePartType.SalesReturn ? "فاتورة مرتجع مبيعات قطع غيار" : "فاتورة مبيعات قطع غيار",
                    ID = x.HeaderID,
                    WarehouseID = x.Header.WarehouseID,
                    MovementDate = x.Header.Date,
                    No = x.Header.No,
                    EnterCount = x.Header.Type == SalesInvoiceSparePartType.SalesReturn ? x.Count : null,
                    ExitCount = x.Header.Type == SalesInvoiceSparePartType.SalesReturn ? null : x.Count,
                    Price = x.Price,
                    Total = x.Total,
                    PartName = "",
                    Section = "",
                    Machine = "",
                    Notes = x.Notes,
                    SortID = 4
                }).ToListAsync();

            // A transfer shows as incoming in the destination warehouse and outgoing in the source.
            var transfers = await _context.TransparentInvoiceLinesSparePart.AsNoTracking()
                .Where(x => x.SparePartID == SpareID && (x.Header.WarehouseToID == WarehouseID || x.Header.WarehouseFromID == WarehouseID) && x.Header.Date >= FromDate && x.Header.Date <= ToDate)
                .Select(x => new SparePartStatmentDTO
                {
                    Type = ScreenType.TransfereInvoiceSparePart,
                    TypeName = "مناقلة قطع غيار",
                    ID = x.HeaderID,
                    WarehouseID = WarehouseID,
                    MovementDate = x.Header.Date,
                    No = x.Header.No,
                    EnterCount = x.Header.WarehouseToID == WarehouseID ? x.Count : null,
                    ExitCount = x.Header.WarehouseFromID == WarehouseID ? x.Count : null,
                    Price = x.Price,
                    Total = x.Total,
                    PartName = "",
                    Section = "",
                    Machine = "",
                    Notes = x.Notes,
                    SortID = 2
                }).ToListAsync();

            // Computed after the range queries, but it only reads movements strictly before
            // FromDate.
            var Balance = await GetOldBalanceForStatment(FromDate, SpareID, WarehouseID);
            var result = new List<SparePartStatmentDTO>
            {
                new SparePartStatmentDTO
                {
                    // The opening row has no counts, so the balance loop leaves its Balance
                    // unchanged.
                    Type = ScreenType.Null,
                    TypeName = "رصيد أول المدة",
                    WarehouseID = WarehouseID,
                    MovementDate = FromDate,
                    Balance = Balance,
                    PartName = "",
                    Section = "",
                    Machine = "",
                    SortID = 0
                }
            };
            // Within one day, entries come before transfers, exits and sales.
            result.AddRange(entries.Concat(transfers).Concat(exits).Concat(sales)
                .OrderBy(x => x.MovementDate).ThenBy(x => x.SortID).ThenBy(x => x.No));

            // Walks rows in their final order, so row order determines the running balance.
            // Opening 7, then an entry of 5 gives 12, then an exit of 2 gives 10.
            foreach (var row in result)
            {
                // Part fields are stamped here instead of in each projection, including on the
                // opening row.
                row.PartID = part.ID;
                row.PartNumber = part.No;
                row.PartName = part.Name;
                Balance += (row.EnterCount ?? 0) - (row.ExitCount ?? 0);
                row.Balance = Balance;
            }
            return result;
        }
        /// <summary>
        /// IsRecordUsed receives the two stock types as tables to ignore, so a part that only has
        /// stock rows can still count as unused.
        /// </summary>
        public async Task<bool> CheckIsUsed(Guid ID)
        {
            // A part counts as used when a table other than the stock tables refers to it.
            return await IsRecordUsed(ID, new List<System.Type> {
                typeof(SparePartStock),
                typeof(SparePartStockFifo),
            });
        }
        public async Task<List<SparePartWihtCountDTO>> GetByCategoryWithCount(Guid CategoryID)
        {
            // The stock aggregate is kept as an IQueryable, so it is composed into the part query
            // and runs in the same database round trip.
            if (await _SettingRepository.UseFifoInSparePart() == false)
            {
                var groupedStock = _context.SparePartStock.AsNoTracking()
                    .GroupBy(x => x.SparePartID).Select(g => new
                    {
                        SparePartID = g.Key,
                        Count = g.Sum(x => x.Count)
                    }).AsQueryable();

                return await _context.SpareParts.AsNoTracking().Where(x => x.CategoryID == CategoryID).
                 Select(x => new SparePartWihtCountDTO
                 {
                     ID = x.ID,
                     No = x.No,
                     Name = x.Name,
                     Barcode = x.Barcode,
                     Count = (int)groupedStock.Where(s => s.SparePartID == x.ID).Select(s => s.Count).Sum(),
                 }).ToListAsync();
            }
            else
            {
                var groupedStock = _context.SparePartStockFifo.AsNoTracking()
                    .GroupBy(x => x.SparePartID).Select(g => new
                    {
                        SparePartID = g.Key,
                        Count = g.Sum(x => x.Count)
                    }).AsQueryable();

                // Same projection as the other branch, reading FIFO stock.
                return await _context.SpareParts.AsNoTracking().Where(x => x.CategoryID == CategoryID).
                  Select(x => new SparePartWihtCountDTO
                  {
                      ID = x.ID,
                      No = x.No,
                      Name = x.Name,
                      Barcode = x.Barcode,
                      Count = (int)groupedStock.Where(s => s.SparePartID == x.ID).Select(s => s.Count).Sum(),
                  }).ToListAsync();
            }
        }
        /// <summary>
        /// Sums every stock row for the part in that warehouse from the table selected by the FIFO
        /// setting. With no rows, the sum is 0.
        /// </summary>
        public async Task<decimal> GetSparePartStockCount(Guid warehouseID, Guid itemID)
        {
            if (await _SettingRepository.UseFifoInSparePart() == true)
            {
                return await _context.SparePartStockFifo.AsNoTracking().Where(x => x.WarehouseID == warehouseID && x.SparePartID == itemID).SumAsync(x => x.Count);
            }
            else
            {
                return await _context.SparePartStock.AsNoTracking().Where(x => x.WarehouseID == warehouseID && x.SparePartID == itemID).SumAsync(x => x.Count);
            }
        }
    }
}
