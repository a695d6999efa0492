/*
 * Reads entities that carry an invoice number, extending the generic repository with a lookup list
 * of each row's ID and No, ordered by No.
 */
using DomainServices.Dto.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using DomainServices.Interface.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.SparePart
{
    public class InvoiceBaseRepo<T> : RepositoryBase<T>, IInvoiceBaseRepo<T> where T : BaseEntity, IInvoiceNo
    {

        public readonly AppDbContext _context;
        public InvoiceBaseRepo(AppDbContext context) : base(context)
        {
            _context = context;
        }

        public async Task<List<IDsListDto>> GetIDsList()
        {
            // The Select is part of the database query, so only ID and No are fetched. An empty
            // table gives an empty list.
            return await _context.Set<T>()
                .OrderBy(x => x.No)
                .Select(x => new IDsListDto
                {
                    ID = x.ID,
                    No = x.No
                })
                .ToListAsync();
        }
    }
}
