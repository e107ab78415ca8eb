/*
 * Records one bill for an organisation's subscription: the plan history it draws on, the charge,
 * the invoice date and the billing cycle window. CreateInvoice fills these fields and a generated
 * description. The due and paid dates are set afterwards through two setters, each of which
 * returns the same instance. That lets a call such as
 * CreateInvoice(...).SetDueDate(d).SetPaidOn(p) read as one expression.
 */
using System;
using LANBERO.Domain.Common;
using LANBERO.Domain.Guards;
using LANBERO.Domain.ValueObjects;

using Utilities;


namespace LANBERO.Domain.Web.Entities.SubscriptionAggregate
{
    public class Invoice : DomainEntity
    {

        public string InvoiceDescription { get; private set; }

        public DateTimeOffset DueOn { get; private set; }
        public DateTimeOffset? PaidOn { get; private set; }

        public DateTimeOffset StartDate { get; private set; }

        public DateTimeOffset EndDate { get; private set; }

        public UserOrganisation Organisation { get; private set; }

        public Subscription Subscription { get; private set; }

        public PlanHistory PlanHistory { get; private set; }
        public Money Charge { get; private set; }

        public DateTime InvoiceDate { get; private set; }

        public DateTime BillingCycleStart { get; private set; }

        public DateTime BillingCycleEnd { get; private set; }

        private Invoice()
        {

        }

        public static Invoice CreateInvoice(UserOrganisation organisation, Subscription subscription, PlanHistory planHistory, DateTime invoiceDate, Money amount, DateTime billingCycleStart, DateTime billingCycleEnd)
        {
            
            // No argument is checked. Organisation and subscription.Plan are read to build the
            // description, so either being null throws NullReferenceException. The description
            // joins the code from CodeGeneratorUtility.GetTripCode, called with the "INV-"
            // argument, with the organisation name and the plan name.
            return new Invoice
            {
                PlanHistory = planHistory,
                Organisation = organisation,
                Subscription = subscription,
                InvoiceDate = invoiceDate,
                Charge = amount,
                BillingCycleStart = billingCycleStart,
                BillingCycleEnd = billingCycleEnd,
                InvoiceDescription = $"Invoice {CodeGeneratorUtility.GetTripCode("INV-")} for {organisation.Name} : {subscription.Plan.Name}"
            };
        }


        public Invoice SetDueDate(DateTimeOffset dueDate)
        {
            // Until this runs, DueOn holds default(DateTimeOffset), which equals MinValue. The
            // guard rejects MinValue itself, so that default cannot be stored as a due date.
            Guard.Against.Must(dueDate, x => x > DateTimeOffset.MinValue);

            this.DueOn = dueDate;

            return this;
        }


        public Invoice SetPaidOn(DateTimeOffset paidOn)
        {
            // PaidOn stays null until a payment date is recorded here, and the same MinValue guard
            // applies.
            Guard.Against.Must(paidOn, x => x > DateTimeOffset.MinValue);

            this.PaidOn = paidOn;

            return this;
        }
    }


}
