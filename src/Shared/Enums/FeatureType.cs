/*
 * Enumeration subtype for feature kinds; its constructor passes id and name straight to the base.
 */
namespace LANBERO.Shared.Enums
{
    public class FeatureType : Enumeration
    {
        public FeatureType(int id, string name) : base(id, name) { }
    }
}
