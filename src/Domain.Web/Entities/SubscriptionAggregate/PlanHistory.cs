/*
 * Captures which plan, price and billing cycle applied to a subscription from a start date onward.
 * The end date stays empty until the plan is ended.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities.PlanAggregate;
using LANBERO.Shared.Enums;


namespace LANBERO.Domain.Web.Entities.SubscriptionAggregate
{
    public class PlanHistory : DomainEntity
    {

        private PlanHistory() { }
        /// <summary>
        /// Sets the Subscription reference but not SubscriptionId. EndDate and RenewalDay keep
        /// their defaults, null and 0, until they are set.
        /// </summary>
        public PlanHistory(DateTimeOffset startDate, Subscription subscription, Plan plan, Money money, BillingCycle billingCycle)
        {
            this.StartDate = startDate;
            this.Subscription = subscription;
            this.Plan = plan;
            this.BillingCycle = billingCycle;
            this.Money = money;
        }

        public DateTimeOffset StartDate { get; private set; }
        public DateTimeOffset? EndDate { get; private set; }
        public Guid SubscriptionId { get; set; }
        public Subscription Subscription { get; set; }
        public Plan Plan { get; set; }
        public Money Money { get; private set; }
        public BillingCycle BillingCycle { get; private set; }

        public int RenewalDay { get; private set; }

        public void EndPlan() => EndDate = DateTimeOffset.UtcNow;
        public void SetBillingCycle(BillingCycle billingCycle) => this.BillingCycle = billingCycle;

        public void SetMoney(Money money) => this.Money = money;

        /// <summary>
        /// Clamps the day to the range 1 to 31: 0 becomes 1, 45 becomes 31 and 15 stays 15. The day
        /// is not checked against the length of any particular month.
        /// </summary>
        public void SetRenewalDay(int day) => this.RenewalDay = day < 1 ? 1 : day > 31 ? 31 : day;



    }
}
