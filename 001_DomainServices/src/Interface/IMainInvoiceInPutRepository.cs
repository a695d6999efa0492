/*
 * Declares access for input main invoices, keyed by MainInvoiceType_Input: details by id, id lists
 * and the next number per kind, stock updates for a set of lines, a vendor input report and a
 * detail report.
 */
using global::DomainServices.Dto.Spinning;
using global::DomainServices.Entities.Spinning;
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SpinningEntities;

namespace DomainServices.Interface
{
    public interface IMainInvoiceInPutRepository :IRepositoryBase<MainInvoice_InPut>
	{
        Task<MainInvoiceInPutDTO?> GetOneMainInvoiceWithDetailsAsync(Guid id);
        Task<List<IDsListDto>> GetIDsList(MainInvoiceType_Input type);
        Task<long> GetNewNo(MainInvoiceType_Input type);
        Task UpdateStock(Guid WarehouseID, IEnumerable<MainInvoiceLine_InPut> Lines, bool IsMinus);
        Task<List<ReportInputFromVendors_SpinningDTO>> ReportInputFromVendors(ReportInputFromVendorsFilter Filter);
        Task<List<MainInvoice_InputReportDTO>> GetDetailsReportAsync(Guid id);
    }
}
