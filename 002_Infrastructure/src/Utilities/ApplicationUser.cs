/*
 * Identity user type for AppDbContext, adding nothing to IdentityUser.
 */
using Microsoft.AspNetCore.Identity;

namespace Infrastructure.Utilities;

public class ApplicationUser : IdentityUser
{
}
