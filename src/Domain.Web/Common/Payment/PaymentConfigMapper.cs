/*
 * Converts a payment entity into a PaymentConfigBox that holds the entity's runtime class name and
 * its JSON serialization, plus its display flag and payment type.
 */
using Newtonsoft.Json;
using LANBERO.Domain.Web.Entities;
using LANBERO.Domain.Web.Entities.PaymentAggregate;
using LANBERO.Shared.Payment.Models;

namespace LANBERO.Domain.Web.Common.Payment
{
    public interface IPaymentConfigMapper
    {
        PaymentConfigBox Map(BasePayment payment);
    }

    public partial class PaymentConfigMapper : IPaymentConfigMapper
    {
        public PaymentConfigBox Map(BasePayment payment)
        {
            // The runtime type is used, not the declared BasePayment, so each subclass is recorded
            // under its own class name.
            var name = payment.GetType().Name;
            return new PaymentConfigBox(name, JsonConvert.SerializeObject(payment))
            {
                PaymentName = name,
                ShowAsOption = payment.ShowAsOption,
                PaymentType = payment.PaymentType
            };
        }
    }
}
