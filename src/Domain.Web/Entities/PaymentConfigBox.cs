/*
 * Stores one payment method's configuration as a name and a string payload, plus a display flag
 * and its payment type.
 */
using System.ComponentModel.DataAnnotations;
using LANBERO.Domain.Common;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities;

public class PaymentConfigBox : IntegrationEntity
{
    public PaymentConfigBox()
    {
    }
    public PaymentConfigBox(string paymentName, string data)
    {
        PaymentName = paymentName;
        Data = data;
    }
    /// <summary>
    /// Because this is required, callers must set PaymentName in an object initialiser even when
    /// they use the two-argument constructor.
    /// </summary>
    public required string PaymentName { get; set; }
    public string Data { get; set; }
    public bool ShowAsOption { get; set; }
    public PaymentType PaymentType { get; set; }
}
