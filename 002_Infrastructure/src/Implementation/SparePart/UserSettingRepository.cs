/*
 * Looks up the settings row of the signed-in user. GetSetting resolves the Identity user from the
 * claims principal and finds the application User whose AspUserID equals that identity's Id parsed
 * as a Guid. It then returns the matching UserSetting through the base GetAsync.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Security.Claims;

namespace Infrastructure.Implementation.SparePart;
internal class UserSettingRepository : RepositoryBase<UserSetting>, IUserSettingRepository
{
    private readonly UserManager<ApplicationUser> _userManager;

    public UserSettingRepository(AppDbContext context, UserManager<ApplicationUser> userManager) : base(context)
    {
        _userManager=userManager;
    }

    public async Task<UserSetting> GetSetting(ClaimsPrincipal User)
    {
        ApplicationUser? user = await _userManager.GetUserAsync(User);
        // Guid.Parse throws a FormatException if the identity Id is not in Guid form.
        User? _user = await _context.User.FirstOrDefaultAsync(x => x.AspUserID == Guid.Parse(user.Id));
        return await GetAsync
            (x => x.UserID == _user.ID);
    }
}
