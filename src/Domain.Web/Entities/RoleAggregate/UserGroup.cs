/*
 * Represents a named group with read-only views of its user and role mapping lists. Only a private
 * constructor exists, and nothing in the class sets GroupName or adds to either list.
 */
using LANBERO.Domain.Common;

namespace LANBERO.Domain.Web.Entities.RoleAggregate
{
    public class UserGroup : AggregateRoot
    {
        private UserGroup() : base() { }

        readonly List<UserGroupMapping> _users = new List<UserGroupMapping>();
        readonly List<UserGroupRoleMapping> _roles = new List<UserGroupRoleMapping>();

        public string GroupName { get; private set; }


        public IReadOnlyCollection<UserGroupMapping> Users => _users.AsReadOnly();
        public IReadOnlyCollection<UserGroupRoleMapping> Roles => _roles.AsReadOnly();



    }
}
