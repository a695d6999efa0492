/*
 * Declares access for output main invoices, keyed by MainInvoiceType_Output: details by id, id
 * lists, the next number and renumbering per kind, and stock updates for a set of lines. Reports
 * cover vendor input, invoice detail, sales and the most frequent customers, and the last two take
 * a ShowCustomerFild choice. GetLotIdListForSales returns lot ids as strings, not Guids.
 */
using global::DomainServices.Dto.Spinning;
using global::DomainServices.Entities.Spinning;
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.SpinningEntities;

namespace DomainServices.Interface
{
    public interface IMainInvoiceOutPutRepository : IRepositoryBase<MainInvoice_Output>
    {
        Task<MainInvoiceOutPutDTO?> GetOneMainInvoiceWithDetailsAsync(Guid id);
        Task<List<IDsListDto>> GetIDsList(MainInvoiceType_Output type);
        Task<long> GetNewNo(MainInvoiceType_Output type);
        Task UpdateStock(Guid WarehouseID, IEnumerable<MainInvoiceLine_OutPut> Lines, bool IsMinus);
        Task<List<ReportInputFromVendors_SpinningDTO>> ReportInputFromVendors(ReportInputFromVendorsFilter Filter);
        Task<List<MainInvoice_OutPutReportDTO>> GetDetailsReportAsync(Guid id);
        Task<SalesReportDTO> SalesReport(SalesReportFilter filter, ShowCustomerFild ShowCustomerFild);
        Task<List<string>> GetLotIdListForSales();
        Task<List<ReportMostFrequentCustomersDTO>> ReportMostFrequentCustomers(ReportMostFrequentCustomersFilter filter, ShowCustomerFild ShowCustomerFild);
        Task ReNumberInvoice(MainInvoiceType_Output type);
    }
}
