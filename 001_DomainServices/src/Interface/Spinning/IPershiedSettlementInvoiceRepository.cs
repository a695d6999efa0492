using DomainServices.Dto.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface.SparePart;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DomainServices.Interface.Spinning
{
    /// <summary>
    /// Settlement invoices; stock is tracked per lot number.
    /// </summary>
    public interface IPershiedSettlementInvoiceRepository : IInvoiceBaseRepo<PershiedSettlementInvoice>
    {
        /// <summary>
        /// Next settlement invoice number.
        /// </summary>
        Task<long> GetNewNo();

        /// <summary>
        /// One settlement invoice with its details.
        /// </summary>
        Task<PershiedSettlementInvoiceDTO> GetOne(Guid id);

        /// <summary>
        /// Rows for printing one invoice.
        /// </summary>
        Task<List<PershiedSettlement_PrintingReportDTO>> GetPrintingReport(Guid id);

        /// <summary>
        /// update stock (act as reverse if IsMinus is False)
        /// </summary>
        /// <param name="IsMinus"> let to subtract from ItemStock table </param>
        Task UpdateStock<T>(Guid warehouseID_Input, long LotNo, List<T> Items, bool IsMinus) where T : PershiedSettlementInvoiceLine;

        /// <summary>
        /// InvoiceID is the invoice being edited, so its own quantities can be set aside when
        /// checking stock.
        /// </summary>
        Task<List<CheckMainInvoiceResult>> CheckStockForSettelment(List<ManufacturingItemInputIDsDto> Items, Guid InvoiceID, Guid warehouseID, long LotNo);
    }
}
