/*
 * Base for numbered invoice repositories. T must be a BaseEntity that carries an IInvoiceNo
 * number, and every such repository offers GetIDsList.
 */
using DomainServices.Dto.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.SparePart
{
    public interface IInvoiceBaseRepo<T> : IRepositoryBase<T> where T : BaseEntity , IInvoiceNo
    {
        Task<List<IDsListDto>> GetIDsList();
    }
}
