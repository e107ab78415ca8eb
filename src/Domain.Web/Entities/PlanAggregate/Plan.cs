/*
 * Holds a subscription plan: its name, description, monthly and yearly Money prices, and its
 * recommended and public flags, which only its own methods can change. CreatePlan is the only way
 * to build one from outside the class, and it requires both prices. Features are kept in two
 * separate lists, FeatureType entries and PlanFeature rows. Each list is exposed read-only and
 * grows only through the Add methods.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;
using LANBERO.Domain.ValueObjects;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities.PlanAggregate
{
    public class Plan : AggregateRoot
    {
        readonly List<FeatureType> _features = new();
        readonly List<PlanFeature> _planFeatures = new();
        private Plan() { }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public Money MonthlyPrice { get; private set; }
        public Money YearlyPrice { get; private set; }
        public bool IsRecommended { get; private set; }
        public bool IsPublic { get; private set; }
        public IReadOnlyCollection<FeatureType> GetFeatures() => _features.AsReadOnly();
        public IReadOnlyCollection<PlanFeature> PlanFeatures => _planFeatures.AsReadOnly();


        /// <summary>
        /// Only the two prices are checked; a null or empty name or description is stored as given.
        /// </summary>
        public static Plan CreatePlan(string name, string description, Money monthlyPrice, Money yearlyPrice)
        {
            Guard.Against.Null(monthlyPrice);
            Guard.Against.Null(yearlyPrice);

            return new Plan
            {
                Name = name,
                Description = description,
                MonthlyPrice = monthlyPrice,
                YearlyPrice = yearlyPrice,
            };
        }



        public void MakePublic() => this.IsPublic = true;

        public void MakePrivate() => this.IsPublic = false;

        public void RecommendPlan() => IsRecommended = true;

        public void UnRecommendPlan() => IsRecommended = false;

        public void SetName(string name) => this.Name = name;

        public void SetDescription(string description) => this.Description = description;

        public void SetMonthlyPrice(Money monthlyPrice) => this.MonthlyPrice = monthlyPrice;

        public void SetYearlyPrice(Money yearlyPrice) => this.YearlyPrice = yearlyPrice;

        /// <summary>
        /// Appends in argument order with no duplicate check, so adding the same PlanFeature twice
        /// stores it twice. AddFeatureTypes behaves the same way for its own list.
        /// </summary>
        public void AddFeature(params PlanFeature[] features) => _planFeatures.AddRange(features);
        public void AddFeatureTypes(params FeatureType[] features) => _features.AddRange(features);



    }

}
