/*
 * Links one Plan to one FeatureTypeItem with a key and value pair, and CreateFeature is the
 * checked way to build that link.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;

namespace LANBERO.Domain.Web.Entities.PlanAggregate
{
    public class PlanFeature : DomainEntity
    {

        public static PlanFeature CreateFeature(Plan plan, FeatureTypeItem feature, string key, string value)
        {
            Guard.Against.Null(plan);
            Guard.Against.Null(feature);
            Guard.Against.NullOrEmpty(key);
            Guard.Against.NullOrEmpty(value);

            // Only the ids are copied from plan and feature, so the Plan and FeatureType
            // navigation properties stay null on the new object. FeatureKey is required, so any
            // object initializer, this one included, must set it.
            return new()
            {
                PlanId = plan.Id,
                FeatureTypeId = feature.Id,
                FeatureKey = key,
                FeatureValue = value
            };
        }

        public Guid PlanId { get; set; }
        public Plan Plan { get; set; }
        public int FeatureTypeId { get; set; }
        public FeatureTypeItem FeatureType { get; set; }

        public required string FeatureKey { get; set; }
        public string FeatureValue { get; set; }

    }

}
