/*
 * Builds read-only report queries over technician exit notes for a spare-part stock system, using
 * the shared context from RepositoryBase. GetList filters the exit-note table and projects each
 * row into a flat DTO with resolved names. GetTotalQuentityByTechnician loads exit-note lines with
 * their related entities, then groups and totals them in memory. Neither method writes data, and
 * the two share no state beyond the context.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation.SparePart
{
    public class ExiteNoteByTechnicianRepository : RepositoryBase<ExiteNoteByTechnician>, IExiteNoteByTechnicianRepository
    {
        public ExiteNoteByTechnicianRepository(AppDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Both date bounds are inclusive. Each WhereIf gets a guard, so a zero No, a null Status
        /// or an empty Guid marks that filter as not set.
        /// </summary>
        public async Task<List<ExiteNoteByTechnicianDTO>> GetList(ExiteNoteTechnicianReportFilter Filter)
        {
            // Time joins the stored date with the time-of-day span: a date at midnight plus a
            // 14:30 span gives that date at 14:30. Status maps Pending to one label and every
            // other value to the second label.
            return await _context.ExiteNoteByTechnician.Where(x => x.Date >= Filter.FromDate && x.Date <= Filter.ToDate)
                .WhereIf(Filter.No != 0, x => x.No == Filter.No)
                .WhereIf(Filter.Status != null, x => x.Status == Filter.Status)
                .WhereIf(Filter.SparePartID != Guid.Empty, x => x.SparePartID == Filter.SparePartID)
                .WhereIf(Filter.TechnicianID != Guid.Empty, x => x.TechnicianID == Filter.TechnicianID)
                .WhereIf(Filter.MachineID != Guid.Empty, x => x.MachineID == Filter.MachineID)
                .WhereIf(Filter.SectionID != Guid.Empty, x => x.SectionID == Filter.SectionID)
                .Select(x => new ExiteNoteByTechnicianDTO
                {
                    ID = x.ID,
                    No = x.No,
                    Date = x.Date,
                    Time = x.Date.Add(x.Time),
                    Status = x.Status == ExiteNoteByTechnicianStatus.Pending ? "معلق" : "مرحل",
                    SparePartNo = x.SparePart.No,
                    SparePartName = x.SparePart.Name,
                    Count = x.Count,
                    SectionName = x.Section.Name,
                    MachineName = x.Machine.Name,
                    TechnicianName = x.Technician.Name,

                    SparePartID=x.SparePartID,
                    TechnicianID = x.TechnicianID,
                    MachineID = x.MachineID,
                    SectionID = x.SectionID

                }).ToListAsync();

        }

        /// <summary>
        /// Returns one row per distinct section, machine, technician and warehouse, sorted by total
        /// quantity with the largest first.
        /// </summary>
        public async Task<List<TotalQuentityByTechnicianDTO>> GetTotalQuentityByTechnician(TotalQuentityByTechnicianFilter Filter)
        {
            try
            {
                // The grouping and sums run in memory after ToListAsync, which is why the
                // navigations are included first. A missing section, machine, technician or
                // warehouse becomes an empty name, so lines without one still group together and
                // are counted.
                return (await _context.ExitNoteLines
                .Include(x => x.Machine)
                .Include(x => x.Section)
                .Include(x => x.Technician)
                .Include(x => x.Header)
                .ThenInclude(h => h.Warehouse)
                .Where(x => x.Header.Date >= Filter.FromDate && x.Header.Date <= Filter.ToDate)

                        .WhereIf(Filter.SectionID != Guid.Empty, x => x.SectionID == Filter.SectionID)
                        .WhereIf(Filter.MachineID != Guid.Empty, x => x.MachineID == Filter.MachineID)
                        .WhereIf(Filter.TechnicanID != Guid.Empty, x => x.TechnicianID == Filter.TechnicanID)
                        .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.Header.WarehouseID == Filter.WarehouseID)

                        .ToListAsync()).GroupBy(x => new { x.Section, x.Machine, x.Technician, Warehouse = x.Header.Warehouse })
                .Select(x => new TotalQuentityByTechnicianDTO()
                {
                    SectionName = x.Key.Section?.Name ?? "",
                    MachineName = x.Key.Machine?.Name ?? "",
                    TechnicianName = x.Key.Technician?.Name ?? "",
                    WarehouseName = x.Key.Warehouse?.Name ?? "",
                    TotalQuentity = x.Sum(y => y.Count),
                    TotalAmount = x.Sum(y => y.Total)
                }).OrderByDescending(x => x.TotalQuentity).ToList();
            }
            catch (Exception)
            {
                throw;
            }

        }


    }
}
