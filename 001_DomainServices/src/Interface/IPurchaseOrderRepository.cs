/*
 * Declares purchase order access on the invoice base repository: next number, one order by id, and
 * lists for editing, posting and follow-up. It also covers the order line for a spare part and
 * vendor, checks of entry note lines against orders, a detail report, and a deletion check over
 * input lines that returns its result as a string.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.SparePart;

namespace DomainServices.Interface
{
    public interface IPurchaseOrderRepository : IInvoiceBaseRepo<PurchaseOrder>
    {
        Task<long> GetNewNo();
        Task<PurchaseOrder?> GetOneAsync(Guid id);
        Task<List<PurchaseOrderListDTO>> GetListToEdit(EditPurchaseOrderFilter Filter);
        Task<List<PurchaseOrderPostListDTO>> GetListToPost(PurchaseOrderPostListFilter Filter);
        Task<PurchaseOrderLineData?> GetOrderIDForSparePart(Guid SparePartID, Guid VendorID);
        Task<List<CheckPurchaseOrderResultDTO>> CheckPurchaseOrder(Guid EntryNoteID, List<CheckPurchaseOrderDTO> list);
        Task<List<PurchaseOrderFollowUpDTO>> GetPurchaseOrderFollowUp(EditPurchaseOrderFilter Filter);
        Task<List<PurchaseOrderReportDTO>> GetDetailsReportAsync(Guid id);
        Task<string> CheckLinesForDeletion(Guid orderId, List<PurchaseOrderCheckUpdateDTO> inputLines);
    }
}
