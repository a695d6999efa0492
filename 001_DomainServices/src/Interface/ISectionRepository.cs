/*
 * Section repository whose duplicate check takes a name, an optional id and an appType that
 * defaults to 0.
 */
using DomainServices.Entities.SparePartEntities;
using System;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface ISectionRepository : IRepositoryBase<Section>
    {
        Task<bool> IsDuplicateAsync(string name, Guid? Id = null, int appType = 0);
    }
}
