/*
 * User repository that adds AddUser, taking an id, a name and an email, and a parameterless
 * ClearTransaction.
 */
using DomainServices.Entities.General;
using System;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface IUserRepository : IRepositoryBase<User>
    {
        Task AddUser(Guid ID , string Name , string Email);
        Task ClearTransaction();
    }
}
