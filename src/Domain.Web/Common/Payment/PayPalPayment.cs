/*
 * Gateway settings that carry a single required PayPal account string.
 */
namespace LANBERO.Domain.Web.Common.Payment
{
    public class PayPalPayment : PaymentGateway
    {
        public required string Account { get; set; }
        public PayPalPayment()
        {
        }
    }
}
