/*
 * Permission contract: a user's permissions, the permissions for editing a user within one screen
 * group, and the list of ScreenGroup entities.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.General;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface IUserPermissionRepository:IRepositoryBase<UserPermission>
    {       
        Task<List<UserPermissionDTO>> GetUserPermissions(Guid userId);
        Task<List<UserPermissionForEditDTO>> GetUserPermissionsForEdit(Guid userId , Guid ScreenGroupID);
        Task<List<ScreenGroup>> GetScreenGroupList();
    }
}
