/*
 * Covers the billing side of subscriptions. It checks how the current plan history follows the
 * plan and billing cycle, invoice descriptions and date guards, and the flow of a payment from
 * pending to completed. xUnit creates a new class instance for each test, so the shared
 * organisation and plan fields are fresh every time.
 */
using LANBERO.Domain.ValueObjects;
using LANBERO.Domain.Web.Entities;
using LANBERO.Domain.Web.Entities.PlanAggregate;
using LANBERO.Domain.Web.Entities.SubscriptionAggregate;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Tests
{
    public class SubscriptionTests
    {
        private readonly UserOrganisation _organisation = new("Acme");
        private readonly Plan _plan = Plan.CreatePlan("Pro", "For teams", new Money(10m, "EUR"), new Money(100m, "EUR"));

        [Fact]
        public void CurrentPlanFollowsPlanAndBillingCycle()
        {
            var subscription = Subscription.CreateSubscription(_organisation, _plan, DateTimeOffset.UtcNow, BillingCycle.Monthly);
            Assert.Equal((SubscriptionStatus.Pending, _plan), (subscription.Status, subscription.Plan));
            // Monthly picks the plan's monthly price, 10 EUR.
            Assert.Equal(new Money(10m, "EUR"), subscription.GetCurrentPlan().Money);

            subscription.SetBillingCycle(BillingCycle.Yearly);
            // Switching to Yearly changes the current price to the yearly 100 EUR without changing
            // the plan.
            Assert.Equal(new Money(100m, "EUR"), subscription.GetCurrentPlan().Money);

            var basic = Plan.CreatePlan("Basic", "Starter", new Money(5m, "EUR"), new Money(50m, "EUR"));
            // Changing the plan keeps the Yearly cycle, so the new history takes the new plan's
            // yearly 50 EUR.
            var history = subscription.SetCurrentPlan(basic);
            Assert.Equal((basic, new Money(50m, "EUR")), (history.Plan, history.Money));

            // The renewal day is clamped to the range 1 to 31: 0 becomes 1 and 40 becomes 31.
            history.SetRenewalDay(0);
            Assert.Equal(1, history.RenewalDay);
            history.SetRenewalDay(40);
            Assert.Equal(31, history.RenewalDay);
            history.EndPlan();
            Assert.NotNull(history.EndDate);
        }

        [Fact]
        public void InvoiceDescribesOrganisationAndPlanWithANewCode()
        {
            var subscription = Subscription.CreateSubscription(_organisation, _plan, DateTimeOffset.UtcNow, BillingCycle.Monthly);
            Invoice NewInvoice() => Invoice.CreateInvoice(_organisation, subscription, subscription.GetCurrentPlan(), DateTime.UtcNow, _plan.MonthlyPrice, DateTime.UtcNow, DateTime.UtcNow.AddMonths(1));

            var invoice = NewInvoice();
            // The description joins an INV- code, the organisation name and the plan name.
            Assert.Matches("^Invoice INV-\\w+ for Acme : Pro$", invoice.InvoiceDescription);
            // Each invoice gets a new code, so two invoices built the same way still have
            // different descriptions.
            Assert.NotEqual(invoice.InvoiceDescription, NewInvoice().InvoiceDescription);

            // DateTimeOffset.MinValue must be rejected by both the due-date setter and the paid-on
            // setter.
            Assert.Throws<ArgumentException>(() => invoice.SetDueDate(DateTimeOffset.MinValue));
            Assert.Throws<ArgumentException>(() => invoice.SetPaidOn(DateTimeOffset.MinValue));
        }

        [Fact]
        public void PaymentIsPendingUntilCompleted()
        {
            var subscription = Subscription.CreateSubscription(_organisation, _plan, DateTimeOffset.UtcNow, BillingCycle.Monthly);
            var payment = Payment.CreatePayment(subscription, _plan, _plan.MonthlyPrice, "ref-1", true, BillingCycle.Monthly);
            Assert.True(payment.IsPending);
            payment.Completed();
            Assert.False(payment.IsPending);
            // Completing clears the pending flag and stamps a payment date.
            Assert.NotNull(payment.PaymentDate);

            // An empty payment reference must be rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => Payment.CreatePayment(subscription, _plan, _plan.MonthlyPrice, "", true, BillingCycle.Monthly));
        }
    }
}
