/*
 * Records a charge against a subscription and a plan, created as pending or not and later marked
 * complete. CreatePayment checks its references and the payment reference string. The payment
 * configuration is attached separately, and Completed closes the pending state.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities.PaymentAggregate;
using LANBERO.Domain.Web.Entities.PlanAggregate;
using LANBERO.Shared.Enums;



namespace LANBERO.Domain.Web.Entities.SubscriptionAggregate
{
    public class Payment : DomainEntity
    {
        public Subscription Subscription { get; private set; }
        public Plan Plan { get; private set; }
        public DateTimeOffset? PaymentDate { get; private set; }
        public Money Charge { get; private set; }
        public bool IsRecurring { get; private set; }
        public bool IsPending { get; private set; }
        public string PaymentRef { get; private set; }
        public BillingCycle BillingCycle { get; private set; }
        public PaymentConfig PaymentConfig { get; private set; }

        private Payment() { }

        public static Payment CreatePayment(Subscription subscription, Plan plan, Money amount, string paymentRef, bool isPending, BillingCycle billingCycle)
        {
            Guard.Against.Null(subscription);
            Guard.Against.Null(plan);
            Guard.Against.Null(amount);
            Guard.Against.NullOrEmpty(paymentRef);


            // PaymentDate stays null here even when isPending is false; only Completed stamps it.
            // billingCycle is not checked.
            return new Payment
            {
                Plan = plan,
                Subscription = subscription,
                Charge = amount,
                IsPending = isPending,
                PaymentRef = paymentRef,
                BillingCycle = billingCycle
            };
        }

        public void SetPaymentConfig(PaymentConfig paymentConfig)
        {
            this.PaymentConfig = paymentConfig;
        }
        /// <summary>
        /// Stamps PaymentDate with the current UTC time and clears IsPending. Calling it again
        /// overwrites the date with the later time.
        /// </summary>
        public void Completed()
        {
            this.PaymentDate = DateTimeOffset.UtcNow;
            this.IsPending = false;
        }
    }

}
