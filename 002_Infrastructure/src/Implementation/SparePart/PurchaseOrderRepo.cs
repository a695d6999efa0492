using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.SparePart
{
    /// <summary>
    /// Purchase orders of spare parts. A line is received through entry note lines that point at it
    /// by PurchaseOrderLineID; the received count of a line is the sum of those lines. A Status
    /// filter below zero means every status.
    /// </summary>
    public class PurchaseOrderRepo : InvoiceBaseRepo<PurchaseOrder>, IPurchaseOrderRepository
    {
        public PurchaseOrderRepo(AppDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Entry note lines whose note is not deleted: the only ones that count as received.
        /// </summary>
        private IQueryable<EntryNoteLines> LiveEntryLines => _context.EntryNoteLines.Where(e => !e.Header.IsDeleted);

        /// <summary>
        /// The highest existing number plus one, or 1 when there are no orders.
        /// </summary>
        public async Task<long> GetNewNo()
        {
            if (!await _context.PurchaseOrder.AnyAsync())
                return 1;
            return await _context.PurchaseOrder.MaxAsync(x => x.No) + 1;
        }

        public async Task<PurchaseOrder?> GetOneAsync(Guid id)
        {
            return await _context.PurchaseOrder
                .Include(x => x.Lines)
                .ThenInclude(x => x.SparePart)
                .FirstOrDefaultAsync(x => x.ID == id);
        }

        /// <summary>
        /// Order lines matching the filter; the dates compare whole days because an order's Date
        /// keeps its time of day.
        /// </summary>
        private IQueryable<PurchaseOrderLines> FilterLines(EditPurchaseOrderFilter Filter)
        {
            return _context.PurchaseOrderLines
                .Where(x => x.Header.Date.Date >= Filter.FromDate.Date && x.Header.Date.Date <= Filter.ToDate.Date)
                .WhereIf(Filter.Status >= 0, x => (int)x.Status == Filter.Status)
                .WhereIf(Filter.VendorID != Guid.Empty, x => x.VendorID == Filter.VendorID)
                .WhereIf(Filter.SparePartID != Guid.Empty, x => x.SparePartID == Filter.SparePartID)
                .WhereIf(Filter.OrderNo != 0, x => x.Header.No == Filter.OrderNo)
                .WhereIf(Filter.Execution == PurchaseOrderExecution.Complete,
                    x => LiveEntryLines.Where(e => e.PurchaseOrderLineID == x.ID).Sum(e => e.Count) >= x.Count)
                .WhereIf(Filter.Execution == PurchaseOrderExecution.Incomplete,
                    x => LiveEntryLines.Where(e => e.PurchaseOrderLineID == x.ID).Sum(e => e.Count) < x.Count);
        }

        public async Task<List<PurchaseOrderListDTO>> GetListToEdit(EditPurchaseOrderFilter Filter)
        {
            return await FilterLines(Filter)
                .OrderBy(x => x.Header.Date).ThenBy(x => x.Header.No)
                .Select(x => new PurchaseOrderListDTO
                {
                    LineID = x.ID,
                    HeaderID = x.HeaderID,
                    No = x.Header.No,
                    Date = DateOnly.FromDateTime(x.Header.Date),
                    SparePartID = x.SparePartID,
                    SparePartNo = x.SparePart.No,
                    SparePartName = x.SparePart.Name,
                    CurentConut = _context.SparePartStock.Where(s => s.SparePartID == x.SparePartID).Sum(s => (decimal?)s.Count),
                    LastPurchaseDate = x.LastPurchaseDate == null ? null : DateOnly.FromDateTime(x.LastPurchaseDate.Value),
                    Count = x.Count,
                    Price = x.Price,
                    TotalAmount = x.TotalAmount,
                    Unit = x.SparePart.UnitObject.Name,
                    VendorID = x.VendorID,
                    Technician = x.Technician.Name,
                    Notes = x.Notes,
                    Status = (int)x.Status,
                    UserName = x.User.Name
                }).ToListAsync();
        }

        /// <summary>
        /// Lines not yet fully received, with what has been received so far in Exexcuted; null
        /// dates leave that side open and an empty VendorID takes every vendor.
        /// </summary>
        public async Task<List<PurchaseOrderPostListDTO>> GetListToPost(PurchaseOrderPostListFilter Filter)
        {
            return await _context.PurchaseOrderLines
                .WhereIf(Filter.FromDate != null, x => x.Header.Date.Date >= Filter.FromDate.Value.Date)
                .WhereIf(Filter.ToDate != null, x => x.Header.Date.Date <= Filter.ToDate.Value.Date)
                .WhereIf(Filter.Status >= 0, x => (int)x.Status == Filter.Status)
                .WhereIf(Filter.VendorID != Guid.Empty, x => x.VendorID == Filter.VendorID)
                .Select(x => new { Line = x, Exexcuted = LiveEntryLines.Where(e => e.PurchaseOrderLineID == x.ID).Sum(e => e.Count) })
                .Where(x => x.Exexcuted < x.Line.Count)
                .OrderBy(x => x.Line.Header.Date).ThenBy(x => x.Line.Header.No)
                .Select(x => new PurchaseOrderPostListDTO
                {
                    ID = x.Line.ID,
                    No = x.Line.Header.No,
                    Date = DateOnly.FromDateTime(x.Line.Header.Date),
                    SparePartID = x.Line.SparePartID,
                    SparePartNo = x.Line.SparePart.No,
                    SparePartName = x.Line.SparePart.Name,
                    CurentConut = _context.SparePartStock.Where(s => s.SparePartID == x.Line.SparePartID).Sum(s => (decimal?)s.Count),
                    LastPurchaseDate = x.Line.LastPurchaseDate == null ? null : DateOnly.FromDateTime(x.Line.LastPurchaseDate.Value),
                    Count = x.Line.Count,
                    Price = x.Line.Price,
                    TotalAmount = x.Line.TotalAmount,
                    Unit = x.Line.SparePart.UnitObject.Name,
                    VendorID = x.Line.VendorID,
                    VendorName = x.Line.Vendor.Name,
                    TechnicianID = x.Line.TechnicianID,
                    Technician = x.Line.Technician.Name,
                    Notes = x.Line.Notes,
                    Status = x.Line.Status,
                    Exexcuted = x.Exexcuted
                }).ToListAsync();
        }

        /// <summary>
        /// The oldest approved line of this part and vendor that is not fully received; Count is
        /// what is still due on it.
        /// </summary>
        public async Task<PurchaseOrderLineData?> GetOrderIDForSparePart(Guid SparePartID, Guid VendorID)
        {
            return await _context.PurchaseOrderLines
                .Where(x => x.SparePartID == SparePartID && x.VendorID == VendorID && x.Status == PurchaseOrderStatus.Approve)
                .Select(x => new { Line = x, Received = LiveEntryLines.Where(e => e.PurchaseOrderLineID == x.ID).Sum(e => e.Count) })
                .Where(x => x.Received < x.Line.Count)
                .OrderBy(x => x.Line.Header.Date).ThenBy(x => x.Line.Header.No)
                .Select(x => new PurchaseOrderLineData
                {
                    ID = x.Line.ID,
                    No = x.Line.Header.No,
                    Count = x.Line.Count - x.Received,
                    Price = x.Line.Price
                }).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Checks the lines of an entry note against their order lines; the note's own saved lines
        /// are left out of the received count so that it can be edited. Returns one row per refused
        /// part; an empty list means the note fits its orders.
        /// </summary>
        public async Task<List<CheckPurchaseOrderResultDTO>> CheckPurchaseOrder(Guid EntryNoteID, List<CheckPurchaseOrderDTO> list)
        {
            var result = new List<CheckPurchaseOrderResultDTO>();
            foreach (var item in list.Where(x => x.PurchaseOrderLineID != null).GroupBy(x => x.PurchaseOrderLineID))
            {
                var line = await _context.PurchaseOrderLines.Include(x => x.Header).Include(x => x.SparePart)
                    .FirstOrDefaultAsync(x => x.ID == item.Key);
                if (line == null)
                {
                    result.Add(new CheckPurchaseOrderResultDTO { SparePartID = item.First().SparePartID, Msg = "طلب الشراء غير موجود" });
                    continue;
                }

                var received = await LiveEntryLines
                    .Where(x => x.PurchaseOrderLineID == line.ID && x.HeaderID != EntryNoteID)
                    .SumAsync(x => x.Count);
                if (received + item.Sum(x => x.Count) > line.Count)
                    result.Add(new CheckPurchaseOrderResultDTO
                    {
                        SparePartID = line.SparePartID,
                        SparePartName = line.SparePart.FullName,
                        Msg = $"العدد أكبر من المتبقي في طلب الشراء رقم {line.Header.No}، المتبقي {line.Count - received}"
                    });
            }
            return result;
        }

        /// <summary>
        /// One row per order line and entry line received against it (one row with empty entry
        /// fields while nothing has arrived). ExecutePercent is the entry's share of the ordered
        /// count, TotalExecutePercent the running share up to that entry.
        /// </summary>
        public async Task<List<PurchaseOrderFollowUpDTO>> GetPurchaseOrderFollowUp(EditPurchaseOrderFilter Filter)
        {
            var lines = await FilterLines(Filter)
                .OrderBy(x => x.Header.Date).ThenBy(x => x.Header.No)
                .Select(x => new
                {
                    x.ID,
                    x.Header.No,
                    x.Header.Date,
                    x.SparePartID,
                    SparePartNo = x.SparePart.No,
                    SparePartName = x.SparePart.Name,
                    Unit = x.SparePart.UnitObject.Name,
                    CurentConut = _context.SparePartStock.Where(s => s.SparePartID == x.SparePartID).Sum(s => (decimal?)s.Count),
                    x.Count,
                    x.Price,
                    x.Notes,
                    VendorName = x.Vendor.Name,
                    Technician = x.Technician.Name,
                    x.Status,
                    UserName = x.User.Name,
                    Entries = _context.EntryNoteLines.Where(e => e.PurchaseOrderLineID == x.ID)
                        .OrderBy(e => e.Header.Date).ThenBy(e => e.Header.No)
                        .Select(e => new { e.Header.No, e.Header.Date, e.Count, e.Price, e.Total, VendorName = e.Header.Vendor.Name })
                        .ToList()
                }).ToListAsync();

            var result = new List<PurchaseOrderFollowUpDTO>();
            foreach (var x in lines)
            {
                var row = () => new PurchaseOrderFollowUpDTO
                {
                    ID = x.ID,
                    No = x.No,
                    Date = x.Date,
                    SparePartID = x.SparePartID,
                    SparePartNo = x.SparePartNo,
                    SparePartName = x.SparePartName,
                    Unit = x.Unit,
                    CurentConut = x.CurentConut,
                    OdrderCount = x.Count,
                    OdrderPrice = x.Price,
                    OdrderNotes = x.Notes,
                    OrderVendorName = x.VendorName,
                    Technician = x.Technician,
                    Status = StatusName(x.Status),
                    UserName = x.UserName
                };
                if (x.Entries.Count == 0)
                {
                    result.Add(row());
                    continue;
                }

                decimal received = 0;
                foreach (var e in x.Entries)
                {
                    received += e.Count;
                    var r = row();
                    r.EnrtyNo = e.No;
                    r.EnrtyDate = e.Date;
                    r.EnrtyCount = e.Count;
                    r.EnrtyPrice = e.Price;
                    r.EnrtyAmount = e.Total;
                    r.EnrtyVendorName = e.VendorName;
                    r.ExecutePercent = x.Count == 0 ? null : e.Count / x.Count;
                    r.TotalExecutePercent = x.Count == 0 ? null : received / x.Count;
                    result.Add(r);
                }
            }
            return result;
        }

        /// <summary>
        /// Print rows: one per order line, with the order's header repeated on each.
        /// </summary>
        public async Task<List<PurchaseOrderReportDTO>> GetDetailsReportAsync(Guid id)
        {
            // StatusName is worked out on the rows read, after the query.
            return await _context.PurchaseOrderLines
                .Where(x => x.HeaderID == id)
                .OrderBy(x => x.CreatedAt)
                .Select(x => new PurchaseOrderReportDTO
                {
                    No = x.Header.No,
                    Date = x.Header.Date,
                    Note = x.Header.Notes,
                    SparePartNo = x.SparePart.No,
                    SparePartName = x.SparePart.Name,
                    Unit = x.SparePart.UnitObject.Name,
                    Count = x.Count,
                    Price = x.Price,
                    TotalAmount = x.TotalAmount,
                    LastPurchaseDate = x.LastPurchaseDate,
                    VendorName = x.Vendor.Name,
                    TechnicianName = x.Technician.Name,
                    Notes = x.Notes,
                    Status = x.Status,
                    StatusName = StatusName(x.Status)
                }).ToListAsync();
        }

        /// <summary>
        /// Before saving an edited order: inputLines are the lines it keeps. A saved line left out
        /// may not have been received, and a kept line may not go below what was received. Returns
        /// the reasons, one a line, or an empty string when the order can be saved.
        /// </summary>
        public async Task<string> CheckLinesForDeletion(Guid orderId, List<PurchaseOrderCheckUpdateDTO> inputLines)
        {
            var lines = await _context.PurchaseOrderLines
                .Where(x => x.HeaderID == orderId)
                .Select(x => new
                {
                    x.ID,
                    SparePartName = x.SparePart.No + " - " + x.SparePart.Name,
                    Received = LiveEntryLines.Where(e => e.PurchaseOrderLineID == x.ID).Sum(e => e.Count)
                })
                .Where(x => x.Received > 0)
                .ToListAsync();

            var messages = new List<string>();
            foreach (var line in lines)
            {
                var input = inputLines.Where(x => x.LineID == line.ID).ToList();
                if (input.Count == 0)
                    messages.Add($"لا يمكن حذف الصنف {line.SparePartName} لأنه تم استلام {line.Received} منه");
                else if (input.Sum(x => x.Count) < line.Received)
                    messages.Add($"لا يمكن أن يكون عدد الصنف {line.SparePartName} أقل من المستلم {line.Received}");
            }
            return string.Join(Environment.NewLine, messages);
        }

        private static string StatusName(PurchaseOrderStatus Status) => Status switch
        {
            PurchaseOrderStatus.New => "جديد",
            PurchaseOrderStatus.Approve => "موافق عليه",
            PurchaseOrderStatus.Reject => "مرفوض",
            PurchaseOrderStatus.Modify => "تعديل",
            _ => ""
        };
    }
}
