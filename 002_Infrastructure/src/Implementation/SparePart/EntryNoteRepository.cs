/*
 * Serves as the data-access layer for spare-part entry notes: it reads them as entities, as DTO
 * projections and as report rows, and it hands out numbers for new notes. It also adjusts
 * warehouse stock from note lines. Every member goes through the shared `_context` from
 * `RepositoryBase`. UpdateStock only marks stock rows for insert or update and never saves them,
 * so its caller has to save the context afterwards. ReNumberEntryNote, by contrast, commits its
 * own changes.
 */
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using DomainServices.Interface.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.SparePart
{
    /// <summary>
    /// Each query filters by note type, by ID or by header ID, so notes of different types are
    /// numbered and listed apart.
    /// </summary>
    public class EntryNoteRepository : RepositoryBase<EntryNote>, IEntryNoteRepository
    {
        public EntryNoteRepository(AppDbContext context) : base(context)
        {
        }

        public async Task<List<EntryNote>> GetEntryNotesWithDetailsAsync(EntryNoteType Type)
        {
          
            // The warehouse, the lines and each line's spare part are loaded with the notes, so
            // callers can walk them without further queries; the result has no defined order.
            var result = await _context.EntryNotes
                .Include(e => e.Warehouse)
                .Include(e => e.EntryNoteLines)
                .ThenInclude(l => l.SparePart)
                .Where(x => x.Type == Type).ToListAsync();
            return result;
        }
        public async Task<EntryNoteDto?> GetOneEntryNotesWithDetailsAsync(Guid id)
        {

            // The projection fetches only the mapped columns and returns null when no note has
            // this ID.
            var result = await _context.EntryNotes.Where(i => i.ID == id).Select(x=> new EntryNoteDto 
            {
                CurrencyEqual=x.CurrencyEqual,
                CurrencyID=x.CurrencyID,
                Date=x.Date,
                Time=x.Time,
                DiscountAmount=x.DiscountAmount,
                DiscountPercent=x.DiscountPercent,
                DiscountTotal=x.DiscountTotal,
                NetAfterTax=x.NetAfterTax,
                PaymentMethod=x.PaymentMethod,
                NetAmount=x.NetAmount,
                PurchaseOrderNO=x.PurchaseOrderNO,
                No=x.No,
                VendorID=x.VendorID,
                Notes=x.Notes,
                WarehouseID=x.WarehouseID,
                TaxPercent=x.TaxPercent,
                Total=x.Total,
                ExchangeRate=x.ExchangeRate,
                EntryNoteLines= x.EntryNoteLines.Select(x => new EntryNoteLinesDto
                {
                    PurchaseOrderLineID = x.PurchaseOrderLineID,
                    SparePartName = x.SparePart.No+" - "+x.SparePart.Name,
                    SparePartOriginalName =x.SparePart.OriginalName??"",
                    SparePartSerialNumber=x.SparePart.SerialNumber??"",
                    Total =x.Total,
                    Count=x.Count,
                    Notes=x.Notes,
                    Price=x.Price,
                    ProductionDate=x.ProductionDate,
                    PurchaseOrderLineNO=x.PurchaseOrderLine.Header.No,
                    SparePartID=x.SparePartID,
                    Unit=x.SparePart.UnitObject.Name
                }).ToList()
            }).FirstOrDefaultAsync();
            return result;
        }


        public async Task<List<IDsListDto>> GetIDsList(EntryNoteType Type)
        {
            // Returns ID and number pairs for one note type, sorted by number.
            var result = await _context.EntryNotes.Where(x => x.Type == Type).OrderBy(x=>x.No).Select(x => new IDsListDto
            {
                ID = x.ID,
                No = x.No
            }).ToListAsync();
            return result;
        }

        public async Task<long> GetNewNo(EntryNoteType Type)
        {
            // The emptiness check comes first because MaxAsync over no rows of a non-nullable
            // column throws rather than returning zero.
            if (!await _context.EntryNotes.Where(x => x.Type == Type).AnyAsync())
                return 1;

            // Numbers are per type: if notes of this type have numbers 1, 2 and 5, the next one is
            // 6, since gaps are not filled.
            return await _context.EntryNotes.Where(x => x.Type == Type).MaxAsync(x => x.No) + 1;
        }

        public async Task UpdateStock(Guid WarehouseID, IEnumerable<EntryNoteLines> Lines, bool IsMinus)
        {
            var stockUpdates = new List<SparePartStock>();
            var newStocks = new List<SparePartStock>();

            foreach (var line in Lines)
            {
                // Each lookup is a separate query, so two lines with the same part and date both
                // find the same tracked row and their counts add up on it; with no existing row,
                // they add up on the one new stock entry.
                var existingStock = await _context.SparePartStock.
                    FirstOrDefaultAsync(x => x.SparePartID == line.SparePartID && x.ProductionDate == line.ProductionDate && x.WarehouseID == WarehouseID);

                if (existingStock != null)
                {
                    // Example: an existing row holds 10 and the line has 3, so the row becomes 7
                    // when IsMinus is set and 13 when it is not.
                    existingStock.Count += IsMinus ? (-line.Count) : line.Count;
                    stockUpdates.Add(existingStock);
                    continue;
                }
                else
                {
                    // When subtracting and no stock row exists, the line is skipped, so no row
                    // with a negative count is created.
                    if (IsMinus == false)
                    {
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
            }

            // Both ranges are only tracked here; nothing reaches the database until the context is
            // saved.
            if (stockUpdates.Any())
            {
                _context.SparePartStock.UpdateRange(stockUpdates);
            }

            if (newStocks.Any())
            {
                await _context.SparePartStock.AddRangeAsync(newStocks);
            }
           
        }

        public async Task<List<ReportInputFromVendorsDTO>> ReportInputFromVendors(ReportInputFromVendorsFilter Filter,ShowCustomerFild _ShowVendorFild)
        {
            // The vendor, vendor-type and warehouse conditions depend on a non-empty ID or a
            // non-null type, while the date range always applies and includes both ends.
            // Opening-balance notes are always left out.
            var data = await _context.EntryNoteLines.Include(x => x.Header).
                Include(x => x.Header.Warehouse).
                Include(x => x.Header.Vendor).
                Include(x => x.SparePart).
                WhereIf(Filter.VendorID != Guid.Empty,x => x.Header.VendorID == Filter.VendorID).
                WhereIf(Filter.VendorType!=null,x=>x.Header.Vendor.VendorType==Filter.VendorType).
                Where(x=>x.Header.Date >= Filter.FromDate && 
                    x.Header.Date <= Filter.ToDate).
                WhereIf(Filter.WarehouseID != Guid.Empty, x => x.Header.WarehouseID == Filter.WarehouseID).
                Where(x=>x.Header.Type != EntryNoteType.OpenningBlance).Select(x => new ReportInputFromVendorsDTO 
                {
                    EntryNoteID=x.Header.ID,
                    LineID=x.ID,
                    SparePartID=x.SparePart.ID,
                    Type=x.Header.Type,
                    TypeName= x.Header.Type == EntryNoteType.SparePartEntryNote ? "مذكرة إدخال" : x.Header.Type == EntryNoteType.PurchaseOrder ? "م إ - من طلب شراء" : x.Header.Type == EntryNoteType.PurchaseReturn ? "مرتجع شراء" : "",
                    VendorName =  _ShowVendorFild == ShowCustomerFild.ShowName ? x.Header.Vendor.Name : x.Header.Vendor.No+" - "+x.Header.Vendor.Name,
                    Date=x.Header.Date,
                    No=x.Header.No,
                    SparePartNo=x.SparePart.No,
                    SparePartName=x.SparePart.Name,
                    Count=x.Header.Type==EntryNoteType.PurchaseReturn? x.Count*-1:x.Count,
                    Price=x.PriceAfterDiscount* x.Header.CurrencyEqual,
                    Total=x.Header.Type == EntryNoteType.PurchaseReturn?((x.PriceAfterDiscount * x.Header.CurrencyEqual) *x.Count)*-1 : x.PriceAfterDiscount* x.Header.CurrencyEqual * x.Count,
                    WarehouseName=x.Header.Warehouse.Name
                }).OrderBy(x=>x.Date).ThenBy(x=>x.No).ThenBy(x=>x.LineID).ToListAsync();

            // تجميع البيانات بشكل هرمي
            var groupedData = new List<ReportInputFromVendorsDTO>();
            // GroupBy on the sorted in-memory list keeps groups in first-appearance order, so
            // notes stay in date and number order with their lines.
            foreach (var Parent in data.GroupBy(x => new { x.EntryNoteID, x.No, x.Type }))
            {
                groupedData.AddRange(Parent);
                // After each note's lines comes a summary row that carries only the note ID, type,
                // a fixed label and the summed count and total. A return's summed count and total
                // are therefore negative.
                groupedData.Add(new ReportInputFromVendorsDTO
                {
                    EntryNoteID = Parent.Key.EntryNoteID,            
                    Type = Parent.Key.Type,
                    TypeName = "الإجمالي",             
                    Count = Parent.Sum(x=>x.Count),
                    Total =Parent.Sum(x=>x.Total),
                });
            }

            return groupedData;
        }
        public async Task<LastPurchasePriceAndDateDTO?> GetLastPurchasePriceAndDate(Guid SparePartID)
        {
            // Takes the line of this part whose header date is latest, across every note type, and
            // returns null when the part has never been entered.
            var data = await _context.EntryNoteLines.OrderByDescending(x => x.Header.Date).Include(x => x.Header).Where(X => X.SparePartID == SparePartID).FirstOrDefaultAsync();
            if (data == null) return null;

            return new LastPurchasePriceAndDateDTO
            {
                Date=data.Header.Date,
                Price=data.PriceAfterDiscount * data.Header.CurrencyEqual
            };
        }
        
        public async Task<List<EntryNoteReportDTO>> GetDetailsReportAsync(Guid id)
        {
            // Yields one row per line of the note, repeating the header fields on each; a note
            // with no lines gives an empty list.
            return await _context.EntryNoteLines
                .Include(x => x.PurchaseOrderLine)
                .ThenInclude(x => x.Header)
                .Include(x => x.Header)
                .ThenInclude(x => x.Warehouse)
                .Include(x => x.Header)
                .ThenInclude(x => x.Vendor)
                .Include(x => x.Header)
                .ThenInclude(x => x.Currency)
            .Where(x => x.HeaderID == id).Select(x => new EntryNoteReportDTO
            {
                SparePartName = x.SparePart.FullName,
                Price = x.Price,
                Notes = x.Notes,
                Count = x.Count,
                Total = x.Total,
                Unit = x.SparePart.UnitObject.Name,
                ProductionDate = x.ProductionDate,
                Date = x.Header.Date,
                WarehouseName = x.Header.Warehouse != null ? x.Header.Warehouse.Name : string.Empty,
                VendorName = x.Header.Vendor != null ? x.Header.Vendor.Name : string.Empty,
                CurrencyName = x.Header.Currency != null ? x.Header.Currency.Name : string.Empty,
                No = x.Header.No,
                Note = x.Header.Notes,
                TaxPercent = x.Header.TaxPercent,
                DiscountAmount = x.Header.DiscountAmount,
                DiscountPercent = x.Header.DiscountPercent,
                DiscountTotal = x.Header.DiscountTotal,
                NetAfterTax = x.Header.NetAfterTax,
                NetAmount = x.Header.NetAmount,
                PurchaseOrderNO = x.Header.PurchaseOrderNO,
                TypeName = x.Header.Type == EntryNoteType.SparePartEntryNote ? "مذكرة إدخال قطع غيار" : x.Header.Type == EntryNoteType.OpenningBlance ? " بضاعة أول المدة قطع غيار" : x.Header.Type == EntryNoteType.PurchaseOrder ? "مذكرة إدخال  من طلب شراء" : x.Header.Type == EntryNoteType.PurchaseReturn ? " فاتورة مرتجع شراء" : "",
                Type = x.Header.Type

            }).ToListAsync();
        }
    
        /// <summary>
        /// Only ordinary entry notes are renumbered, 1 upward by date, keeping the existing number
        /// order within a date.
        /// </summary>
        public async Task ReNumberEntryNote()
        {
            // Ordering by ID as the last key makes the result deterministic even when two notes
            // share a date and a number.
            var data = await GetQueryable().Where(x=>x.Type == EntryNoteType.SparePartEntryNote).OrderBy(x => x.Date).ThenBy(x => x.No).ThenBy(x => x.ID).ToListAsync();
            for (int i = 0; i < data.Count(); i++)
            {
                // Example: on one date, notes numbered 4 and 2, plus a note numbered 1 on a later
                // date, become 2 → 1, 4 → 2 and 1 → 3.
                data[i].No = i + 1;
            }
            // One save commits all the new numbers together, along with any other changes already
            // tracked by the shared context.
            await _context.SaveChangesAsync();
        }

    }
}
