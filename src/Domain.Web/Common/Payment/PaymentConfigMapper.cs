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
    }
}
