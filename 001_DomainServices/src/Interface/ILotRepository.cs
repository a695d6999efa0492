/*
 * Declares lot data access on the invoice base repository: details, next number, checks of
 * manufacturing items and their quantities for a lot, detail and lot reports, lot ids for
 * invoices, and perished lots.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Interface.SparePart;
using DomainServices.Entities.Spinning;

namespace DomainServices.Interface;

public interface ILotRepository : IInvoiceBaseRepo<Lot>
{
    Task<LotDto?> GetOneLotWithDetailsAsync(Guid id);
    Task<long> GetNewNo();
    Task<List<ItemMixResultDto>> CheckManufacturingItems(List<Guid> ItemIdList);
    Task<List<LotReportDto>> GetDetailsReportAsync(Guid id);
    Task<List<CheckMainInvoiceResult>> CheckQuantityManufacturingItemsInputLotID(Guid LotID, List<ManufacturingItemInputIDsDto> input);
    Task<List<LotItemDto>> GetLotIdListForInvoice();
    Task<List<LotsPershiedDTO>> GetLotsPershied(LotsPershiedDTOFilter filter);
    Task<LotDetailsReportDTO> LotDetailsReport(Guid LotID);
}
