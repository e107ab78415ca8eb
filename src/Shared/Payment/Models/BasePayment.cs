/*
 * Payment settings made of a display flag and a PaymentType; the payment tests serialize them to
 * JSON.
 */
using LANBERO.Shared.Enums;

namespace LANBERO.Shared.Payment.Models
{
    public class BasePayment
    {
        public bool ShowAsOption { get; set; }
        public PaymentType PaymentType { get; set; }
    }
}
