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
        public async Task<List<LotReportDto>> GetLotReportPagedAsync(int pageNumber, int pageSize)
        {
            var data = new List<LotReportDto>();

            using var conn = new Microsoft.Data.SqlClient.SqlConnection(_connectionString);
            using (var cmd = new Microsoft.Data.SqlClient.SqlCommand("sp_GetPagedLotReport", conn))
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@PageNumber", pageNumber);
                cmd.Parameters.AddWithValue("@PageSize", pageSize);

                // Open and ExecuteReader are synchronous, so this method blocks its caller's
                // thread despite returning a Task.
                conn.Open();
                using var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // Columns are read by position, so the procedure's result must keep this
                    // column order, and a null in any column throws.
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

        private Task<List<LotsPershiedDTO>> GetLotsPershied(Infrastructure.Utilities.AppDbContext context, LotsPershiedDTOFilter filter) => GetLotsAndPricePershieldData(filter);

        public async Task<List<LotsPershiedDTO>> GetLotsAndPricePershieldData(LotsPershiedDTOFilter filter)
        {
            var lots = filter.Shiedslist;
            var query = _context.Lots
                                .Where(l => lots.Contains(l.ShiftId) && l.IsDeleted == false);
            // A MachineId of zero means no machine filter; lots from every machine in the chosen
            // shifts are included.
            if (filter.MachineId != 0)
            {
                query = query.Where(l => l.MachineId == filter.MachineId);
            }

            // Rows are fetched before grouping, so the totals per code are computed in memory
            // rather than by the database.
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
                // Price is looked up once per distinct code, so this issues one query per group;
                // the latest list whose effective day is on or before the chosen day wins, and a
                // code with no such entry gets the default price (zero for a numeric type).
                var price = await _context.PriceLists
                    .Where(p => p.Code == group.Key && p.DateEffect.Date <= filter.PriceListDate.Date)
                    .OrderByDescending(p => p.DateEffect)
                    .Select(p => p.Price)
                    .FirstOrDefaultAsync();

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


        public async Task<LotDto> GetLotByIdAsync(Guid id)
        {
            // Returns null when no lot has this id.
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
