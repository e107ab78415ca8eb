/*
 * Extends UserRoleType, built from an id and a name, with read-only views of the permissions, user
 * mappings and group mappings attached to the role. Nothing in the class adds to those lists.
 */
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities.RoleAggregate
{
    public class UserRole : UserRoleType
    {
        readonly List<RolePermission> _permissions = new();
        readonly List<UserRoleMapping> _users = new();
        readonly List<UserGroupRoleMapping> _groups = new();
        public UserRole(int id, string name) : base(id, name) { }
        public IReadOnlyCollection<RolePermission> Permissions => _permissions.AsReadOnly();
        public IReadOnlyCollection<UserRoleMapping> Users => _users.AsReadOnly();
        public IReadOnlyCollection<UserGroupRoleMapping> Groups => _groups.AsReadOnly();

    }
}
