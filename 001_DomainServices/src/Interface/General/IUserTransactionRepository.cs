/*
 * Standalone contract that returns user transaction DTOs selected by a UserTransactionFilter; it
 * does not extend the generic repository.
 */
using DomainServices.Dto.SparePart;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.General
{
    public interface IUserTransactionRepository
    {
        Task<List<UserTransactionDTO>> GetUserTransaction(UserTransactionFilter filter);
    }
}
