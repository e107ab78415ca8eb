/*
 * Models an organisation's subscription to a plan: its dates, status, billing cycle, next billing
 * date, and its plan history and invoice lists. CreateSubscription starts it as Pending and
 * assigns the plan through SetCurrentPlan. GetCurrentPlan then derives a PlanHistory priced for
 * the current cycle. Nothing in the class adds to the history or invoice lists. The current
 * history is stored only when a caller passes one to SetActivePlanHistory.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities.PlanAggregate;



using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities.SubscriptionAggregate
{
    public class Subscription : AggregateRoot
    {

        public UserOrganisation Organisation { get; private set; }
        public Plan Plan { get; private set; }
        public DateTimeOffset StartDate { get; private set; }
        public DateTimeOffset? EndDate { get; private set; }
        public DateTimeOffset? TrialStartDate { get; private set; }
        public DateTimeOffset? TrialEndDate { get; private set; }
        public DateTimeOffset? UnSubscribedOn { get; set; }


        public SubscriptionStatus Status { get; private set; }
        public BillingCycle BillingCycle { get; private set; }
        public DateTimeOffset NextBillingDate { get; private set; }
        public bool IsFreeTrial { get; private set; }
        public Guid? CurrentPlanHistoryId { get; set; }
        public PlanHistory CurrentPlanHistory { get; private set; }
        public string PaymentRef { get; set; }
        public bool RequiresSetup { get; set; }
        public string PaymentMode { get; set; }

        public IReadOnlyCollection<PlanHistory> PlanHistories => _planHistories.AsReadOnly();
        public IReadOnlyCollection<Invoice> Invoices => _invoices.AsReadOnly();

        private readonly List<PlanHistory> _planHistories = new();
        private readonly List<Invoice> _invoices = new();

        private Subscription() { }

        /// <summary>
        /// This constructor leaves Organisation null; CreateSubscription is the path that sets the
        /// organisation.
        /// </summary>
        public Subscription(Plan plan, DateTimeOffset startDate, BillingCycle billingCycle)
        {
            this.Plan = plan;
            this.StartDate = startDate;
            this.BillingCycle = billingCycle;
            this.Status = SubscriptionStatus.Pending;
        }

        public static Subscription CreateSubscription(UserOrganisation organisation, Plan plan, DateTimeOffset startDate, BillingCycle billingCycle)
        {
            var subscription = new Subscription
            {
                Organisation = organisation,
                StartDate = startDate,
                BillingCycle = billingCycle,
                Status = SubscriptionStatus.Pending
            };

            // Assigns Plan but does not keep the returned PlanHistory, so CurrentPlanHistory stays
            // null until SetActivePlanHistory is called.
            subscription.SetCurrentPlan(plan);

            return subscription;
        }

        /// <summary>
        /// Sets only the navigation property; CurrentPlanHistoryId is a separate public property
        /// and is not updated here.
        /// </summary>
        public void SetActivePlanHistory(PlanHistory planHistory) => this.CurrentPlanHistory = planHistory;

        public PlanHistory SetCurrentPlan(Plan plan)
        {
            Guard.Against.Null(plan);

            // Plan is replaced only when the new plan is not equal to the current one. Either way,
            // a freshly built PlanHistory for the resulting plan is returned.
            if (!plan.Equals(this.Plan))
            {
                this.Plan = plan;
            }

            return GetCurrentPlan();
        }

        /// <summary>
        /// Builds a new PlanHistory on every call, stamped with the current UTC time, and does not
        /// add it to PlanHistories. The price is MonthlyPrice for a Monthly cycle and YearlyPrice
        /// for any other cycle. For example, with prices 10 and 100 and a Yearly cycle, the history
        /// carries 100. Plan must be set, or reading its prices throws.
        /// </summary>
        public PlanHistory GetCurrentPlan() => new PlanHistory(
               DateTimeOffset.UtcNow,
               this, Plan,
               this.BillingCycle == BillingCycle.Monthly ? Plan.MonthlyPrice : Plan.YearlyPrice,
               BillingCycle);

        public void SetNextBillingDate(DateTimeOffset dateTimeOffset) => this.NextBillingDate = dateTimeOffset;

        /// <summary>
        /// Changing the cycle does not reprice the stored CurrentPlanHistory. Call GetCurrentPlan
        /// afterwards to get a history at the new cycle's price.
        /// </summary>
        public void SetBillingCycle(BillingCycle billingCycle) => this.BillingCycle = billingCycle;


    }
}
