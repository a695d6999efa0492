/*
 * Spare-part sales invoice contract. Numbering and ID lists are keyed by
 * SalesInvoiceSparePartType, and reads return DTOs for the invoice, its lines or a details report.
 * UpdateStock applies a set of lines to one warehouse.
 */
using DomainServices.Dto.General;
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface ISalesInvoiceSparePartRepository : IRepositoryBase<SalesInvoiceSparePart>
    {
        Task<SalesInvoiceSparePartDTO> GetOneSalesInvoiceWithDetailsAsync(Guid id);
        Task<long> GetNewNo(SalesInvoiceSparePartType Type);
        /// <summary>
        /// The IsMinus flag chooses the direction of the stock change for the given lines and
        /// warehouse.
        /// </summary>
        Task UpdateStock(Guid WarehouseID, IEnumerable<SalesInvoiceLineSparePart> Lines, bool IsMinus);
        Task<List<SalesInvoiceSparePartLinesDto>> GetOneSalesInvoiceLines(Guid id);
        Task<List<IDsListDto>> GetIDsList(SalesInvoiceSparePartType Type);

        Task<List<SalesInvoiceLineSparPartDtos>> GetDetailsReportAsync(Guid id);
    }
}
