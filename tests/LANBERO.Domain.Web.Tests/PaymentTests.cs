/*
 * Checks the payment mapping paths. A gateway object is mapped to a stored config and rebuilt by
 * the mapper's factory, a config collects payment items and a default, and a payment settings
 * object is serialized into a named box. Each test builds its own objects, so the tests can run in
 * any order.
 */
using LANBERO.Domain.Web.Common.Payment;
using LANBERO.Domain.Web.Entities;
using LANBERO.Domain.Web.Entities.PaymentAggregate;
using LANBERO.Shared.Enums;
using LANBERO.Shared.Payment.Models;
using Newtonsoft.Json;

namespace LANBERO.Domain.Web.Tests
{
    public class PaymentTests
    {
        [Fact]
        public void GatewayMapsToConfigAndBack()
        {
            var mapper = new PaymentGatewayMapper();
            var stripe = new StripePayment { Name = "Stripe", PublicKey = "pk", SecretKey = "sk" };

            var config = mapper.Map(stripe);
            // Mapping keeps the gateway's identity: the config takes its Id and Name, and its
            // runtime type name as PaymentGateWayName.
            Assert.Equal(("StripePayment", stripe.Id, "Stripe"), (config.PaymentGateWayName, config.Id, config.Name));

            // IsType fails unless the factory returns exactly a StripePayment, and both keys must
            // survive the round trip along with the Id.
            var gateway = Assert.IsType<StripePayment>(mapper.Factory.Create(config));
            Assert.Equal((stripe.Id, "pk", "sk"), (gateway.Id, gateway.PublicKey, gateway.SecretKey));
        }

        [Fact]
        public void PaymentOptionsHoldWhatWasGiven()
        {
            var config = new PaymentConfig("StripePayment", "{}");
            // The item is created with one config entry, which the Count check below confirms.
            var item = PaymentItem.Create("Card", (PaymentType)1, new List<PaymentItemConfig> { new() });
            config.AddPaymentItem(item);
            // The default is set from an item already added to the options, and both must be the
            // same instance.
            config.SetDefaultPayment(item);
            Assert.Same(item, Assert.Single(config.PaymentOptions));
            Assert.Same(item, config.DefaultPaymentItem);
            Assert.Equal(("Card", (PaymentType)1, 1), (item.Name, item.PaymentType, item.Config.Count));

            var settings = new DomainSettings();
            settings.SetDefaultPayment(config);
            Assert.Same(config, settings.PaymentConfig);
        }

        [Fact]
        public void PaymentIsBoxedUnderItsTypeName()
        {
            var payment = new BasePayment { ShowAsOption = true, PaymentType = (PaymentType)2 };

            var box = new PaymentConfigMapper().Map(payment);

            // The box is named after the runtime type and copies both fields directly, and Data
            // holds them again as JSON that Newtonsoft turns back into a BasePayment.
            Assert.Equal(("BasePayment", true, (PaymentType)2), (box.PaymentName, box.ShowAsOption, box.PaymentType));
            var data = JsonConvert.DeserializeObject<BasePayment>(box.Data);
            Assert.Equal((true, (PaymentType)2), (data.ShowAsOption, data.PaymentType));
        }
    }
}
