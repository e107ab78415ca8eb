/*
 * Extends the FeatureType base, built from an id and a name, with a display name and a format
 * string. It also offers a read-only view of the PlanFeature rows that use this feature type.
 */
using LANBERO.Domain.Web.Entities.UserAggregate;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities.PlanAggregate
{
    public class FeatureTypeItem : FeatureType
    {
        readonly List<PlanFeature> _planFeatures = new ();
        public FeatureTypeItem(int id, string name) : base(id, name) { }
        public string FeatureTypeName { get; set; }
        public string FeatureStringFormat { get; set; }

        public IReadOnlyCollection<PlanFeature> PlanFeatures => _planFeatures.AsReadOnly();

    }
}
