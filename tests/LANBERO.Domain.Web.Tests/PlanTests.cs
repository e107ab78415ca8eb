/*
 * Takes one Plan through creation, every setter, the public and recommended toggles in both
 * directions, and adding a feature. It also checks the guard failures of both factories. All steps
 * share one plan, so later assertions see the earlier changes.
 */
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities.PlanAggregate;

namespace LANBERO.Domain.Web.Tests
{
    public class PlanTests
    {
        [Fact]
        public void PlanIsCreatedChangedAndGivenFeatures()
        {
            var plan = Plan.CreatePlan("Basic", "Starter", new Money(5m, "EUR"), new Money(50m, "EUR"));
            Assert.Equal(new Money(5m, "EUR"), plan.MonthlyPrice);
            Assert.Equal(new Money(50m, "EUR"), plan.YearlyPrice);

            plan.SetName("Pro");
            plan.SetDescription("For teams");
            plan.SetMonthlyPrice(new Money(10m, "EUR"));
            plan.SetYearlyPrice(new Money(100m, "EUR"));
            // Both flags are switched on here and off again below, so the toggles are checked in
            // each direction.
            plan.MakePublic();
            plan.RecommendPlan();
            Assert.Equal(("Pro", "For teams", 10m, 100m), (plan.Name, plan.Description, plan.MonthlyPrice.Amount, plan.YearlyPrice.Amount));
            Assert.True(plan.IsPublic && plan.IsRecommended);
            plan.MakePrivate();
            plan.UnRecommendPlan();
            Assert.False(plan.IsPublic || plan.IsRecommended);

            var featureType = new FeatureTypeItem(3, "Users");
            plan.AddFeature(PlanFeature.CreateFeature(plan, featureType, "max-users", "10"));
            var feature = Assert.Single(plan.PlanFeatures);
            // The feature copies the plan's Id and the feature type's numeric id, 3, together with
            // its key and value.
            Assert.Equal((plan.Id, 3, "max-users", "10"), (feature.PlanId, feature.FeatureTypeId, feature.FeatureKey, feature.FeatureValue));

            // A null monthly price must make CreatePlan throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => Plan.CreatePlan("Free", "", null, new Money(0m, "EUR")));
            // An empty feature key must be rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => PlanFeature.CreateFeature(plan, featureType, "", "10"));
        }
    }
}
