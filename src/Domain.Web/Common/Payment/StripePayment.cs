/*
 * Gateway settings holding a public key and a secret key, both required at initialization.
 */
namespace LANBERO.Domain.Web.Common.Payment
{
    public class StripePayment : PaymentGateway
    {
        public StripePayment()
        {
        }

        public required string PublicKey { get; set; }
        public required string SecretKey { get; set; }
    }
}
