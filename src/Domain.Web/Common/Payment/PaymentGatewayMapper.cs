/*
 * Turns a gateway object into a storable PaymentConfig and exposes a factory for the reverse trip.
 * Map records the runtime class name and the JSON, so the factory can find the matching type
 * again.
 */
using Newtonsoft.Json;
using System.Reflection;
using LANBERO.Domain.Web.Entities.PaymentAggregate;
using LANBERO.Shared.Payment.Models;

namespace LANBERO.Domain.Web.Common.Payment
{
    public interface IPaymentGatewayMapper
    {
        IPaymentGatewayFactory Factory { get; }
        PaymentConfig Map(PaymentGateway paymentGateway);

    }

    public class PaymentGatewayMapper : IPaymentGatewayMapper
    {

        public PaymentGatewayMapper()
        {
            // Scans this class's own assembly, so only gateway types defined there can be rebuilt.
            Factory = new PaymentGatewayFactory(GetType().Assembly);
        }

        public IPaymentGatewayFactory Factory { get; }


        public PaymentConfig Map(PaymentGateway paymentGateway)
        {
            return MapPaymentGateway(paymentGateway);
        }

       

        private PaymentConfig MapPaymentGateway(PaymentGateway paymentGateway)
        {
            var data = JsonConvert.SerializeObject(paymentGateway);
            // Reuses the gateway's Id, so the stored config and the gateway share identity.
            return new PaymentConfig(paymentGateway.Id, paymentGateway.GetType().Name, data, paymentGateway.Name);

        }


    }
}
