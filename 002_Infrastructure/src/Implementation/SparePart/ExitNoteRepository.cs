/*
 * Reads and updates spare-part exit notes and builds consumption reports from their lines through
 * the EF Core context `_context`. A single note can be loaded as a DTO with its lines, and the
 * next note number can be issued. Warehouse stock rows can be raised or lowered by a set of lines.
 * `ConsumptionReport`, `MachineConsumption` and `MostConsumedReport` all filter lines by an
 * inclusive date range on the header. When a category is given, each of them first calls
 * `GetAllDescendants` to turn it into a list of category IDs matched with `Contains`.
 * `UpdateStock` only changes or adds tracked entities and makes no `SaveChanges` call, so its
 * changes persist only when the caller saves the context.
 */
using DomainServices.Dto;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.SparePart;

public class ExitNoteRepository : InvoiceBaseRepo<ExitNote>, IExitNoteRepository
{
    public ExitNoteRepository(AppDbContext context) :base(context)
    {
        
    }
    /// <summary>
    /// Builds the whole DTO, including its lines, in one projected query. Spare-part name, machine
    /// name and unit are read through navigation properties inside the projection, so no `Include`
    /// is needed. Returns null when no note has the given ID.
    /// </summary>
    public async Task<ExitNoteDto> GetExitNotesWithDetailsAsync(Guid id)
    {

        return await _context.ExitNotes.Where(i => i.ID == id)
            .Select(x => new ExitNoteDto
            {

                Date = x.Date,
                Time = x.Time,
                No = x.No,
                Notes = x.Notes,
                WarehouseID = x.WarehouseID,
                Total = x.Total,

                ExitNodeLines = x.ExitNodeLines.Select(x => new ExitNoteLinesDto
                {
                    SparePartName = x.SparePart.FullName,
                    MachineID = x.MachineID,
                    MachineName = x.Machine.Name,
                    SectionID = x.SectionID,
                    TechnicianID = x.TechnicianID,
                    Total = x.Total,
                    Count = x.Count,
                    Notes = x.Notes,
                    Price = x.Price,
                    ProductionDate = x.ProductionDate,
                    SparePartID = x.SparePartID,
                    Unit = x.SparePart.UnitObject.Name
                }).ToList(),

            })
            .FirstOrDefaultAsync();

    }

    public async Task<List<Guid>> GetIDsList()
    {

        // IDs are sorted by the database's ordering of Guid values, not by note number or creation
        // time.
        return await _context.ExitNotes.OrderBy(x => x.ID).Select(x => x.ID).ToListAsync();
    }
    /// <summary>
    /// The next number is the current maximum plus one, for example 8 when the highest existing
    /// number is 7. An empty table starts numbering at 1, since `MaxAsync` is not called on an
    /// empty set.
    /// </summary>
    public async Task<long> GetNewNo()
    {
        if (!await _context.ExitNotes.AnyAsync())
            return 1;
        return await _context.ExitNotes.MaxAsync(x => x.No) + 1;
    }

    /// <summary>
    /// Each line's `Count` is applied to the stock row keyed by spare part, production date and the
    /// given warehouse. `IsMinus` true subtracts and false adds. A null `Lines` does nothing.
    /// </summary>
    public async Task UpdateStock(Guid WarehouseID, IEnumerable<ExitNoteLines>? Lines, bool IsMinus)
    {
        if (Lines == null)
            return;
        foreach (var line in Lines)
        {

            // Rows tracked in this context are searched before the database, so a row added or
            // changed earlier and not yet saved is found. A database query alone would miss an
            // unsaved added row.
            var SparePartStock = _context.SparePartStock.Local.FirstOrDefault(x => x.SparePartID == line.SparePartID
                  && x.ProductionDate == line.ProductionDate && x.WarehouseID == WarehouseID)
                ?? await _context.SparePartStock.FirstOrDefaultAsync(x => x.SparePartID == line.SparePartID
                  && x.ProductionDate == line.ProductionDate && x.WarehouseID == WarehouseID);
            if (IsMinus) //(-)الصرف
            {
                // When subtracting and no stock row matches, the line is skipped and nothing is
                // created.
                if (SparePartStock != null)
                    SparePartStock.Count -= line.Count;
            }
            else
            {
                if (SparePartStock != null)
                    SparePartStock.Count += line.Count;

                else
                {
                    // When returning stock with no matching row, a new row is created. Rows
                    // already tracked are looked up first, so two lines with the same key in one
                    // call share the row the first one added.
                    await _context.SparePartStock.AddAsync(new SparePartStock
                    {
                        SparePartID = line.SparePartID,
                        ProductionDate = line.ProductionDate,
                        WarehouseID = WarehouseID,
                        Count = line.Count,

                    });
                }
            }


        }

    }

   
    /// <summary>
    /// Walks the `ParentID` tree with one query per node and appends each node's own ID after its
    /// subtree. For A with children B and C, where B has child D, the result is B, D, D, B, C, C,
    /// A, so nodes below the root repeat. Repeats do not change the `Contains` filters that use the
    /// list.
    /// </summary>
    public async Task<List<Guid>> GetAllDescendants(Guid parentId)
    {


        var directChildren = await _context.SparePartCategory
           .Where(c => c.ParentID == parentId)
           .Select(x=>x.ID)
           .ToListAsync();

        var allDescendants = new List<Guid>();

        foreach (var child in directChildren)
        {
            allDescendants.Add(child);

            var grandChildren = await GetAllDescendants(child);
            allDescendants.AddRange(grandChildren);
        }

        allDescendants.Add(parentId);

        return allDescendants;
    }
    public async Task<List<ConsumptionReportDTO>> ConsumptionReport(ConsumptionReportFilter Filter)
    {

       
        var CategoryListIDs = new List<Guid>();
        // An empty category ID means no category restriction, and the descendant lookup is
        // skipped.
        if(Filter.CtegroyID != Guid.Empty) {
            CategoryListIDs = await GetAllDescendants(Filter.CtegroyID);
        }

        // Lines are projected, soft-deleted ones are dropped, and totals are summed per section
        // and machine pair in the database.
        var List = await _context.ExitNoteLines.Include(x => x.Header).Include(x => x.Section)
            .Include(x => x.Machine)
            .Include(x => x.SparePart)
            .WhereIf(Filter.CtegroyID != Guid.Empty, x => CategoryListIDs.Contains(x.SparePart.CategoryID))
            .Where(x => x.Header.Date >= Filter.FromDate && x.Header.Date <= Filter.ToDate)
            .Select(x => new
            {
                SectionID = x.Section.ID,
                MachineID = x.Machine.ID,
                SectionName = x.Section.Name,
                MachineName = x.Machine.Name,
                x.Total,
                x.IsDeleted
            })
            .Where(x => !x.IsDeleted)
            .GroupBy(x => new { x.SectionID, x.MachineID, x.SectionName, x.MachineName })
            .Select(x => new ConsumptionReportDTO
            {

                SectionID = x.Key.SectionID,     
                MachineID = x.Key.MachineID,
                SectionName = x.Key.SectionName,          
                MachineName = x.Key.MachineName,          
                Total = x.Sum(y => y.Total),
                InternalPercent = null,
                ExternalPercet = null,
                PercentOfSection = null,
                PercentageTotalSparePartsSpent = (decimal?)(0)
               
            })
            .ToListAsync();

       

        // Grand total over all section and machine rows, used as the denominator for each overall
        // share.
        var TotalAll = List.Sum(x => x.Total);


        var Result = new List<ConsumptionReportDTO>();
        // Sections are grouped in memory, in order of first appearance in `List`, which the query
        // does not sort.
        foreach(var item in List.GroupBy(x=>new {x.SectionID, x.SectionName})) {

            var TotalSection = item.Sum(x => x.Total);

            foreach (var InsideItem in item)
            {
                var IndexOfItem = List.IndexOf(InsideItem);
                // Shares are fractions rounded to 6 places, not percentages: a machine total of
                // 250 in a section total of 1000 gives 0.25. A zero denominator gives a share of 0.
                List[IndexOfItem].PercentOfSection = TotalSection == 0 ? 0 : Math.Round(InsideItem.Total / TotalSection, 6);
                // The overall share uses the grand total, for example 250 out of 5000 gives 0.05.
                List[IndexOfItem].PercentageTotalSparePartsSpent = TotalAll == 0 ? 0 : Math.Round(InsideItem.Total / TotalAll,6);
            }

            // A section's machine rows are emitted first and its subtotal row follows. The
            // subtotal has no machine ID and no `PercentOfSection`, and its overall share is the
            // section total over the grand total: 1000 out of 5000 gives 0.2.
            Result.AddRange(item);

            Result.Add(new ConsumptionReportDTO
            {
                SectionID = item.Key.SectionID,
                SectionName = "إجمالي قسم " + item.Key.SectionName + " ",
                Total = TotalSection,
                PercentageTotalSparePartsSpent = TotalAll == 0 ? 0 : Math.Round(TotalSection / TotalAll, 6)
            });  
        }

            return Result;
           

    }

    /// <summary>
    /// Returns one row per exit line, not aggregated. An empty category or machine ID skips that
    /// filter.
    /// </summary>
    public async Task<List<MachineConsumptionReportDTO>> MachineConsumption(MachineConsumptionFilter Filter)
    {
        var CategoryListIDs = new List<Guid>();
        if (Filter.CtegroyID != Guid.Empty)
        {
            CategoryListIDs = await GetAllDescendants(Filter.CtegroyID);
        }


        return await _context.ExitNoteLines.Include(x => x.Header)
            .Include(x => x.SparePart)
            .WhereIf(Filter.CtegroyID != Guid.Empty, x => CategoryListIDs.Contains(x.SparePart.CategoryID))
            .WhereIf(Filter.MachineID != Guid.Empty, x => x.MachineID == Filter.MachineID)
            .Where(x => x.Header.Date >= Filter.FromDate && x.Header.Date <= Filter.ToDate).Select(x => new MachineConsumptionReportDTO
            {
                ID = x.HeaderID,
                No = x.Header.No,
                Date = x.Header.Date,
                PartID = x.SparePartID,
                PartNumber = x.SparePart.No,
                PartName = x.SparePart.Name,
                Category = x.SparePart.Category.Parent.Name + (x.SparePart.Category.Parent == null ? "" : " - ") + x.SparePart.Category.Name,
                ExitCount = x.Count,
                Price = x.Price,
                Total = x.Total,
                Technician = x.Technician.Name ?? "",
                Notes = x.Notes,


            }).ToListAsync();

    }

    /// <summary>
    /// Lines are grouped per spare part with its number, name and category label. Quantity and
    /// amount are summed, and the groups are ordered by quantity, highest first.
    /// </summary>
    public async Task<List<MostConsumedSparePartDTO>> MostConsumedReport(MostConsumedFilter Filter)
    {

        var CategoryListIDs = new List<Guid>();
        if (Filter.CategoryID != Guid.Empty)
        {
            CategoryListIDs = await GetAllDescendants(Filter.CategoryID);
        }
        var query = _context.ExitNoteLines.Include(x => x.Header)
            .Include(x => x.SparePart)
            .ThenInclude(x => x.Category)
            .WhereIf(Filter.CategoryID != Guid.Empty, x => CategoryListIDs.Contains(x.SparePart.CategoryID))
            .Where(x => x.Header.Date >= Filter.FromDate && x.Header.Date <= Filter.ToDate)

            .GroupBy(x => new
            {
                x.SparePartID,
                SparePartNo = x.SparePart.No,
                SparePartName = x.SparePart.Name,
                CategoryName = (x.SparePart.Category.Parent != null ? x.SparePart.Category.Parent.Name + " - " : "") + x.SparePart.Category.Name,
            })
            .Select(g => new MostConsumedSparePartDTO
            {
                SparePartID = g.Key.SparePartID,
                SparePartNo = g.Key.SparePartNo,
                SparePartName = g.Key.SparePartName,
                CategoryName = g.Key.CategoryName,

                TotalQuantity = g.Sum(x => x.Count),
                TotalAmount = g.Sum(x => x.Total)
            })
            .OrderByDescending(x => x.TotalQuantity);

        List<MostConsumedSparePartDTO> LIST;

        // A positive `TopCount` keeps only that many rows. Zero or a negative value returns every
        // group.
        if (Filter.TopCount > 0)
        {
            LIST = await query
                .Take(Filter.TopCount)
                .ToListAsync();

            // Shares are computed from the rows returned, so with a limit they are shares among
            // the top rows only, not of all consumption in the range.
            CalculatePercentages(LIST);

            return LIST;
        }

        LIST = await query.ToListAsync();

        CalculatePercentages(LIST);

        return LIST;
    }

    /// <summary>
    /// Sets each row's `ConsumptionPercentage` to its quantity divided by the summed quantity of
    /// the list, as a fraction rounded to 4 places. When that sum is zero, the rows are left
    /// unchanged.
    /// </summary>
    private void CalculatePercentages(List<MostConsumedSparePartDTO> list)
    {
        var totalQty = list.Sum(x => x.TotalQuantity);

        if (totalQty == 0) return;

        foreach (var item in list)
        {
            item.ConsumptionPercentage =
                Math.Round((
                item.TotalQuantity / totalQty),4);
        }
    }

    /// <summary>
    /// Returns one row per line of the given note, with header fields repeated on every row:
    /// number, date, warehouse name and header notes. A note without lines yields an empty list.
    /// </summary>
    public async Task<List<ExitNoteReportDto>> GetDetailsReportAsync(Guid id)
    {
        return await _context.ExitNoteLines
           
           .Include(x => x.Header).ThenInclude(w => w.Warehouse)
           .Include(x => x.Section)
           .Where(x => x.HeaderID == id)
           .Select(x => new ExitNoteReportDto
           {
               SparePartName = x.SparePart.FullName,
               Price = x.Price,
               Notes = x.Notes,
               Count = x.Count,
               Total = x.Total,
               Date= x.Header.Date,
               WarehouseName = x.Header.Warehouse.Name,
               SectionName = x.Section.Name,
               TechnicianName = x.Technician.Name,
               MachineName = x.Machine.Name,
               No = x.Header.No,
               Note= x.Header.Notes
               
               

           })
           .ToListAsync();
    }

   



}
