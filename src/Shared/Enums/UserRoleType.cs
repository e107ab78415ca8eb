/*
 * Enumeration subtype for user roles; it passes id and name straight to the base.
 */
namespace LANBERO.Shared.Enums
{
    public class UserRoleType : Enumeration
    {
        public UserRoleType(int id, string name) : base(id, name) { }
    }
}
