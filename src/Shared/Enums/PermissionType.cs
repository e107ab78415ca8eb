/*
 * Enumeration subtype for permission kinds; it passes id and name straight to the base.
 */
namespace LANBERO.Shared.Enums
{
    public class PermissionType : Enumeration
    {
        public PermissionType(int id, string name) : base(id, name) { }
    }
}
