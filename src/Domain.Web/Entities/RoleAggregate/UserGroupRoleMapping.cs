/*
 * Pairs one UserGroup with one UserRole; both references can be set only inside the class.
 */
using LANBERO.Domain.Common;

namespace LANBERO.Domain.Web.Entities.RoleAggregate
{
    public class UserGroupRoleMapping : AggregateRoot
    {
        public UserGroup Group { get; private set; }
        public UserRole Role { get; private set; }


        public UserGroupRoleMapping()
        {
        }
    }
}
