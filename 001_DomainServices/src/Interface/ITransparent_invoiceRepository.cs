/*
 * Spinning counterpart of the spare-part transparent invoice contract. It declares the same four
 * members over Transparent_invoice and its lines, and inherits GetIDsList from IInvoiceBaseRepo.
 */
using DomainServices.Dto.General;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface.SparePart;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface ITransparent_invoiceRepository : IInvoiceBaseRepo<Transparent_invoice>
    {
        Task<Transparent_invoiceDTO> GetOneTransparentInvoiceWithDetailsAsync(Guid id);
        Task<long> GetNewNo();
        Task UpdateStock(Guid WarehouseID, IEnumerable<Transparent_invoiceLine> Lines, bool IsMinus);
        Task<List<TransparentInvoiceReportDTO>> GetDetailsReportAsync(Guid id);
    }
}
