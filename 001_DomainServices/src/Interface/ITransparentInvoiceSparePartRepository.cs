/*
 * Transparent spare-part invoice contract built on IInvoiceBaseRepo, so it inherits GetIDsList. It
 * adds a details read, a GetNewNo that takes no type, an UpdateStock with an IsMinus flag, and a
 * details report.
 */
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.SparePart;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface ITransparentInvoiceSparePartRepository : IInvoiceBaseRepo<TransparentInvoiceSparePart>
    {
        Task<TransparentInvoiceSparePartDTO> GetOneTransparentInvoiceWithDetailsAsync(Guid id);
        Task<long> GetNewNo();
        Task UpdateStock(Guid WarehouseID, IEnumerable<TransparentInvoiceLineSparePart> Lines, bool IsMinus);
        Task<List<TransparentInvoiceSparePartReportDTO>> GetDetailsReportAsync(Guid id);

    }
}
