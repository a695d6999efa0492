/*
 * Declares manufacturing invoice access on the invoice base repository: details, next number, a
 * detail report, totals by item and by lot, and mixing-ratio checks for a lot's items. Stock
 * upkeep updates one invoice, reverses one by id, reinserts all manufacturing stock transactions,
 * or updates again every invoice of a lot.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface.SparePart;

namespace DomainServices.Interface
{
    public interface IManufacturingInvoiceRepository : IInvoiceBaseRepo<ManufacturingInvoice>
    {
        Task<ManufacturingInvoiceDto?> GetOneManufacturingInvoiceWithDetailsAsync(Guid id);
        Task<long> GetNewNo();
        Task<List<ManufacturingInvoiceReportDto>> GetDetailsReportAsync(Guid id);
        Task<List<TotalManufactoringItemsDto>> GetTotalManufactoringItems(Filter Filter);
        Task<List<TotalManufactoringLotsDto>> GetTotalManufactoringLots(Filter_ManufactoringLots Filter);
        Task<List<string>> CheckInvoiceMixingRatio(Guid LotID, List<Guid> ItemsID);
        Task ReInsertManufacturingStockTransaction();
        Task UpdateIncoiceStock(ManufacturingInvoice Invoice);
        Task ReverseStock(Guid ManufacturingInvoiceID);
        Task ReUpdateManufactoringInvoiceByLot(Guid LotID);
    }
}
