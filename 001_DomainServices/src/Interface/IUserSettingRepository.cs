/*
 * Looks up a UserSetting from a ClaimsPrincipal, so the caller passes the user principal rather
 * than an id.
 */
using DomainServices.Entities.General;
using System.Security.Claims;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface IUserSettingRepository : IRepositoryBase<UserSetting>
    {
        Task<UserSetting> GetSetting(ClaimsPrincipal User);
    }
}
