/*
 * Reads a user's screen permissions from the database and projects them into DTOs. One query
 * flattens every permission row of the user together with its screen's names and type. A second
 * query narrows the rows to one screen group for editing and keeps each row's ID. A third lists
 * all screen groups. Each method runs one EF Core query on the context inherited from
 * RepositoryBase and returns a list, which is empty when nothing matches.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using DomainServices.Interface;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation.SparePart;


public class UserPermissionRepository : RepositoryBase<UserPermission>, IUserPermissionRepository
{
    public UserPermissionRepository(AppDbContext context) : base(context) { }

    public async Task<List<UserPermissionDTO>> GetUserPermissions(Guid userId)
    {
        return await _context.UserPermissions.Include(x=>x.Screen).Where(permession => permession.UserID == userId).Select
            (permession => new UserPermissionDTO()
            {
                ArabicName = permession.Screen!.ArabicName,
                FrmName = permession.Screen.FrmName,
                Type = permession.Screen.Type,
                Show = permession.Show,
                Add = permession.Add,
                Update = permession.Update,
                Delete = permession.Delete,
                Print = permession.Print
            }).ToListAsync();
    }

    public async Task<List<UserPermissionForEditDTO>> GetUserPermissionsForEdit(Guid userId, Guid ScreenGroupID)
    {
        // Rows whose screen belongs to another group are dropped, so a user with permissions in
        // several groups gets only the requested group's rows. Unlike GetUserPermissions, each DTO
        // carries the permission row's ID but not FrmName or Type.
        return await _context.UserPermissions.Include(x => x.Screen).Where(permession => permession.UserID == userId && permession.Screen!.ScreenGroupID== ScreenGroupID).Select
            (permession => new UserPermissionForEditDTO()
            {
                ID=permession.ID,
                ArabicName = permession.Screen!.ArabicName,
                Show = permession.Show,
                Add = permession.Add,
                Update = permession.Update,
                Delete = permession.Delete,
                Print = permession.Print
            }).ToListAsync();
    }

    public async Task<List<ScreenGroup>> GetScreenGroupList()
    {
        return await _context.ScreenGroup.ToListAsync();
    }

}
