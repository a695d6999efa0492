/*
 * Unit repository that adds a duplicate check scoped by the spare-part flag and a name, with an
 * optional id.
 */
using DomainServices.Entities.General;
using System;
using System.Threading.Tasks;

namespace DomainServices.Interface.General
{
    public interface IUnitRepository : IRepositoryBase<Unit>
    {
        Task<bool> IsDuplicateAsync(bool isSparePart , string name, Guid? id = null);
    }
}
