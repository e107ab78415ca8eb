/*
 * Pairs one User with one UserGroup; both references have private setters, and nothing in the
 * class assigns them.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Web.Entities.UserAggregate;

namespace LANBERO.Domain.Web.Entities.RoleAggregate
{
    public class UserGroupMapping : AggregateRoot
    {
        public User User { get; private set; }
        public UserGroup Group { get; private set; }

        public UserGroupMapping()
        {
        }
    }
}
