/*
 * Check contract built on the generic repository. Checks are created and have their status changed
 * through input DTOs, while the read methods return CheckDto rather than the Check entity.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Entities.Accounting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.Accounting
{
    public interface ICheckRepository : IRepositoryBase<Check>
    {
        Task<Check> CreateCheckAsync(CreateCheckDto input);
        Task<Check> UpdateCheckStatusAsync(UpdateCheckStatusDto input);
        /// <summary>
        /// All four filters are optional and default to null.
        /// </summary>
        Task<IEnumerable<CheckDto>> GetChecksAsync(CheckType? type = null, CheckStatus? status = null, DateTime? from = null, DateTime? to = null);
        Task<CheckDto> GetCheckByIdAsync(Guid id);
        Task<bool> DeleteCheckAsync(Guid id);
    }
}
