/*
 * Declares data access for spare-part entry notes on top of the generic repository: listing notes
 * by type, fetching one with details, issuing numbers per type and renumbering all notes,
 * adjusting warehouse stock for a set of lines, vendor input and detail reports, and the last
 * purchase price and date of a spare part.
 */
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Interface;

public interface IEntryNoteRepository : IRepositoryBase<EntryNote>
{
    Task<List<EntryNote>> GetEntryNotesWithDetailsAsync(EntryNoteType Type);
    Task<EntryNoteDto?> GetOneEntryNotesWithDetailsAsync(Guid id);
    Task<long> GetNewNo(EntryNoteType Type);
    Task UpdateStock(Guid WarehouseID, IEnumerable<EntryNoteLines> Lines, bool IsMinus);
    Task<List<ReportInputFromVendorsDTO>> ReportInputFromVendors(ReportInputFromVendorsFilter Filter, ShowCustomerFild _ShowVendorFild);
    Task<LastPurchasePriceAndDateDTO?> GetLastPurchasePriceAndDate(Guid SparePartID);
    Task<List<EntryNoteReportDTO>> GetDetailsReportAsync(Guid id);
    Task ReNumberEntryNote();
    Task<List<IDsListDto>> GetIDsList(EntryNoteType Type);
}
