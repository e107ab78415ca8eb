/*
 * Joins a user role to a permission type by their ids. Construction is private, so callers use one
 * of the two factories.
 */
using LANBERO.Domain.Common;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities.RoleAggregate
{
    public class RolePermission : DomainEntity
    {
        private RolePermission() { }

        public static RolePermission Create(UserRoleType role, PermissionType permission)
        {
            // Fills both ids and both navigation properties. The role navigation is a new UserRole
            // built from the role's id and name, not the role object that was passed in.
            return new()
            {
                UserRoleTypeId = role.Id,
                PermissionType = permission,
                PermissionTypeId = permission.Id,
                UserRoleType = new UserRole(role.Id,role.Name)
            };
        }

        public static RolePermission GetSeed(int roleId, int permissionTypeId)
        {
            // Sets only the two ids and leaves both navigation properties null.
            return new()
            {
                UserRoleTypeId = roleId,
                PermissionTypeId = permissionTypeId
            };
        }

        public int UserRoleTypeId { get; private set; }
        public UserRole UserRoleType { get; private set; }

        public int PermissionTypeId { get; private set; }
        public PermissionType PermissionType { get; private set; }


    }
}
