/*
 * Builds reports and lookups over lots. It returns a paged count of lots per machine and shift
 * from a stored procedure, a waste report per lot and raw item, a summary of quantity and price
 * per lot code for chosen shifts, and a single lot by id. The methods do not call one another. The
 * paged report opens its own SQL connection with the context's connection string. The waste report
 * queries the context it is given and the item repository's warehouse balances. The other two
 * query the repository's own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DomainServices.Dto.SparePart;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Data.SqlClient;


namespace Infrastructure.Implementation
{
    public partial class LotRepository : InvoiceBaseRepo<Lot>, ILotRepository
    {
        /// <summary>
        /// Runs the stored procedure and reads the columns by position: an int machine id, a string
        /// machine name, an int shift id, a string shift name and an int lot count. The procedure
        /// must return them in that order and types, and a null in any of them makes the typed
        /// getter throw.
        /// </summary>
        public async Task<List<LotReportDto>> GetLotReportPagedAsync(int pageNumber, int pageSize)
        {
            var data = new List<LotReportDto>();

            // The connection and the reader are disposed when the method returns, after all rows
            // have been copied into the list.
            using var conn = new Microsoft.Data.SqlClient.SqlConnection(_connectionString);
            using (var cmd = new Microsoft.Data.SqlClient.SqlCommand("sp_GetPagedLotReport", conn))
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@PageNumber", pageNumber);
                cmd.Parameters.AddWithValue("@PageSize", pageSize);

                conn.Open();
                using var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    data.Add(new LotReportDto
                    {
                        MachineId = reader.GetInt32(0),
                        MachineName = reader.GetString(1),
                        ShiftId = reader.GetInt32(2),
                        ShiftName = reader.GetString(3),
                        LotCount = reader.GetInt32(4)
                    });
                }
            }

            return data;
        }

        // The connection the context was configured with (the tenant's database).
        private string _connectionString => _context.Database.GetConnectionString();

        // The waste report: one row per lot and raw item, for the lots with a manufacturing invoice
        // in the period (only filter.LotId when given; an unset ToDate leaves the period open).
        // As in GetLotDetails: what entered the lot's input warehouse under its number, less what
        // its invoices produced by the item's mixing ratio, is the actual waste; percents are
        // fractions, and a zero base gives null.
        private async Task<List<LotsPershiedDTO>> GetLotsPershied(Infrastructure.Utilities.AppDbContext context, LotsPershiedDTOFilter filter)
        {
            // An unset ToDate (DateTime.MinValue) leaves the period open. Otherwise the bound is
            // midnight at the start of the next day and is exclusive, so a ToDate of 15:30 still
            // takes in every invoice on that whole day.
            var to = filter.ToDate == DateTime.MinValue ? DateTime.MaxValue : filter.ToDate.Date.AddDays(1);
            // Only lots with at least one manufacturing invoice in the period are kept, in
            // lot-number order. The rows below read Item.Category.Name and Lot_MixingRatio, so
            // both are loaded here together with the items.
            var lots = await context.Lot.AsNoTracking()
                .Where(l => (filter.LotId == Guid.Empty || l.ID == filter.LotId)
                    && context.manufacturingInvoices.Any(i => i.LotID == l.ID && i.Date >= filter.FromDate.Date && i.Date < to))
                .Include(l => l.LotItems).ThenInclude(x => x.Item).ThenInclude(x => x.Category)
                .Include(l => l.Lot_MixingRatio)
                .OrderBy(l => l.No).ToListAsync();

            var result = new List<LotsPershiedDTO>();
            foreach (var lot in lots)
            {
                // What entered the lot's input warehouse, narrowed to balance rows that carry this
                // lot's number.
                var inputs = await _itemRepository.GetItemBalanceByLot(false, lot.WarehouseID_Input, true).Where(x => x.LotNO == (long?)lot.No).ToListAsync();
                // Sums the lines of all the lot's invoices, including those outside the period. A
                // lot with no lines sums to zero.
                var produced = await context.manufacturingInvoiceLines.Where(x => x.Header.LotID == lot.ID).SumAsync(x => x.Quantity);
                // Waste booked for the lot by its settlement invoices: perished items put into the
                // perished warehouse, and the raw items they were taken from.
                var booked = await context.PershiedSettlement_PershiedMaterials.Where(x => x.Header.LotID == lot.ID).SumAsync(x => x.Quantity);
                // Grouped by item, so that each item row below can find the raw quantity settled
                // for it.
                var settled = await context.PershiedSettlement_RawMaterials.Where(x => x.Header.LotID == lot.ID)
                    .GroupBy(x => x.ItemID).Select(g => new { ItemID = g.Key, Quantity = g.Sum(x => x.Quantity) }).ToListAsync();
                var totalInputs = inputs.Sum(x => x.EnterCount ?? 0);
                // The lot's mixed waste: everything that entered, less everything produced.
                var totalPerished = totalInputs - produced;

                foreach (var item in lot.LotItems)
                {
                    // An item with no balance row counts as zero input, which makes its actual
                    // percent null below.
                    var input = inputs.FirstOrDefault(x => x.ItemID == item.ItemID)?.EnterCount ?? 0;
                    // Worked example: produced 1000 with a mixing ratio of 60 gives 600. With an
                    // input of 700, the actual waste is 100 and the actual percent is 100/700. An
                    // allowed PershiedPercent of 5 gives an expected waste of 35, so the excess
                    // amount is 65 times the price.
                    var production = produced * item.MixingRatio / 100;
                    var expected = input * item.PershiedPercent / 100;
                    // ExistingPerished and InputMixedPershiedPercent are the same on every row of
                    // a lot. PershiedPercent is the item's share of the lot's mixed waste and is
                    // null when that waste is zero.
                    result.Add(new LotsPershiedDTO
                    {
                        LotID = lot.ID,
                        LotNo = lot.No,
                        CategoryName = item.Item.Category.Name,
                        ItemName = item.Item.Name,
                        TotalInputs = input,
                        Lot_PershiedPercent = item.PershiedPercent / 100,
                        ExpectedPerishedweight = expected,
                        ActualProductionQuantity = production,
                        ExistingPerished = booked,
                        // Percents, largest first, rounded and joined with "/": 60.4 and 39.6 give "60/40".
                        MixingRatio = string.Join("/", lot.Lot_MixingRatio.OrderByDescending(r => r.Percent).Select(r => Math.Round(r.Percent, 0).ToString())),
                        ExpectedPerishedPercent = lot.ExpectedPerishedPercent / 100,
                        ActualPershiedPercent_Mixed = totalInputs > 0 ? totalPerished / totalInputs : null,
                        ActualPershiedQuantity = input - production,
                        ActualPershiedPercent = input > 0 ? (input - production) / input : null,
                        ActualPershiedIput = settled.FirstOrDefault(x => x.ItemID == item.ItemID)?.Quantity ?? 0,
                        // Waste above the expected, valued at the item's lot price (negative: below it).
                        Amount_loss_excess_in_Pershied = (input - production - expected) * item.Price,
                        PershiedPercent = totalPerished != 0 ? (input - production) / totalPerished : null,
                        InputMixedPershiedPercent = totalInputs > 0 ? booked / totalInputs : null,
                    });
                }
            }
            return result;
        }

        public async Task<List<LotsPershiedDTO>> GetLotsAndPricePershieldData(LotsPershiedDTOFilter filter)
        {
            // Shiedslist holds the shift ids to keep. A MachineId of 0 means any machine, and
            // deleted lots are always skipped.
            var lots = filter.Shiedslist;
            var query = _context.Lots
                                .Where(l => lots.Contains(l.ShiftId) && l.IsDeleted == false);
            if (filter.MachineId != 0)
            {
                query = query.Where(l => l.MachineId == filter.MachineId);
            }

            // Only the code, the quantity and the shift name are loaded. The grouping and sums are
            // done in memory.
            var lotssummary = await query
                            .Select(l => new
                            {
                                l.Code,
                                l.Quantity,
                                shiftName = l.Shift.Name
                            })
                            .ToListAsync();

            var result = new List<LotsPershiedDTO>();
            var grouped = lotssummary.GroupBy(l => l.Code);

            foreach (var group in grouped)
            {
                // Takes the price list entry with the latest effective date on or before
                // PriceListDate. If no entry qualifies, the price is the default value. This query
                // runs once per code.
                var price = await _context.PriceLists
                    .Where(p => p.Code == group.Key && p.DateEffect.Date <= filter.PriceListDate.Date)
                    .OrderByDescending(p => p.DateEffect)
                    .Select(p => p.Price)
                    .FirstOrDefaultAsync();

                // The shift name comes from the first lot in the group, even when the group spans
                // several shifts.
                result.Add(new LotsPershiedDTO
                {
                    Code = group.Key,
                    TotalQuantity = group.Sum(x => x.Quantity),
                    Price = price,
                    Shiftname = group.First().shiftName
                });
            }
            return result;
        }


        /// <summary>
        /// Projects straight into LotDto in the query. If no lot has the id, the result is the
        /// default value, so callers must check for it.
        /// </summary>
        public async Task<LotDto> GetLotByIdAsync(Guid id)
        {
            var lot = await _context.Lots
                .Where(l => l.Id == id)
                .Select(l => new LotDto
                {
                    Id = l.Id,
                    Code = l.Code,
                    Quantity = l.Quantity,
                    CountLotman = l.CountLotman,
                    ProductionDate = l.ProductionDate
                })
                .FirstOrDefaultAsync();

            return lot;
        }



    }
}
