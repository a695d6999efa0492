/*
 * Declares data access for exit notes on the invoice base repository: fetching one with details,
 * issuing the next number, adjusting warehouse stock for its lines, and a detail report. It also
 * declares consumption, per-machine and most-consumed spare part reports.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.SparePart;

namespace DomainServices.Interface;

public interface IExitNoteRepository : IInvoiceBaseRepo<ExitNote>
{
    Task<ExitNoteDto?> GetExitNotesWithDetailsAsync(Guid id);
    Task<long> GetNewNo();
    Task UpdateStock(Guid WarehouseID, IEnumerable<ExitNoteLines> Lines, bool IsMinus);
    Task<List<ConsumptionReportDTO>> ConsumptionReport(ConsumptionReportFilter Filter);
    Task<List<MachineConsumptionReportDTO>> MachineConsumption(MachineConsumptionFilter Filter);
    Task<List<MostConsumedSparePartDTO>> MostConsumedReport(MostConsumedFilter Filter);
    Task<List<ExitNoteReportDto>> GetDetailsReportAsync(Guid id);
}
