/*
 * Holds a settings entity whose only state is a payment configuration, assigned after construction
 * through SetDefaultPayment.
 */
using LANBERO.Domain.Common;
using LANBERO.Domain.Web.Entities.PaymentAggregate;
using LANBERO.Domain.Web.Entities.SubscriptionAggregate;

namespace LANBERO.Domain.Web.Entities;


public class DomainSettings : DomainEntity
{
    public DomainSettings() { }

    public PaymentConfig PaymentConfig { get; private set; }

    public void SetDefaultPayment(PaymentConfig paymentConfig)
    {
        PaymentConfig = paymentConfig;
    }
}
