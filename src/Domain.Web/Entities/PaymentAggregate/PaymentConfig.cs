/*
 * Models the stored payment configuration aggregate: a gateway name with its JSON data, plus
 * payment items that each hold key/value configuration entries. Items are built with
 * PaymentItem.Create and attached with AddPaymentItem. Both lists are exposed only as read-only
 * views.
 */
using System;
using System.Collections.Generic;
using LANBERO.Domain.Common;
using LANBERO.Shared.Enums;

namespace LANBERO.Domain.Web.Entities.PaymentAggregate
{
    public class PaymentConfig : AggregateRoot
    {
        public PaymentConfig()
        {
        }

        /// <summary>
        /// Unlike the overloads below, this passes no id to the base.
        /// </summary>
        public PaymentConfig(string paymentGatewayName, string data)
        {
            PaymentGateWayName = paymentGatewayName;
            Data = data;
        }

        public PaymentConfig(Guid id, string paymentGatewayName, string data) : base(id)
        {
            PaymentGateWayName = paymentGatewayName;
            Data = data;
        }

        public PaymentConfig(Guid id, string paymentGatewayName, string data, string name) : base(id)
        {
            PaymentGateWayName = paymentGatewayName;
            Data = data;
            Name = name;
        }

        /// <summary>
        /// Only the four-argument constructor assigns Name; the other constructors leave it null.
        /// </summary>
        public string Name { get; private set; }
        public string Description { get; set; }
        public string Data { get; private set; }
        public string PaymentGateWayName { get; set; }
        public PaymentItem DefaultPaymentItem { get; private set; }

        private readonly List<PaymentItem> _paymentOptions = new();

        /// <summary>
        /// Each call returns a new wrapper that sees later additions but cannot modify the list.
        /// </summary>
        public IReadOnlyCollection<PaymentItem> PaymentOptions
        {
            get { return _paymentOptions.AsReadOnly(); }
        }

        public void AddPaymentItem(PaymentItem paymentItem)
        {
            // There is no null or duplicate check, so the same item can appear twice.
            _paymentOptions.Add(paymentItem);
        }

        public void SetDefaultPayment(PaymentItem paymentItem)
        {
            this.DefaultPaymentItem = paymentItem;
        }
    }

    public class PaymentItem:DomainEntity
    {
        /// <summary>
        /// Private, so code outside the class must build items through Create.
        /// </summary>
        private PaymentItem()
        {
        }

        public static PaymentItem Create(string name, PaymentType paymentType, IList<PaymentItemConfig> configValues)
        {
            var paymentItem = new PaymentItem()
            {
                Name = name,
                PaymentType = paymentType,
            };
            // AddRange copies the entries, so later changes to the caller's list are not seen; a
            // null list throws ArgumentNullException.
            paymentItem.AddConfigItems(configValues);
            return paymentItem;
        }

        /// <summary>
        /// IsActive and AllowSelection are never assigned here, so items from Create keep false.
        /// </summary>
        public bool IsActive { get; private set; }
        public string Name { get; private set; }

        public PaymentType PaymentType { get; private set; }
  

        private readonly List<PaymentItemConfig> _config = new ();

        public IReadOnlyCollection<PaymentItemConfig> Config
        {
            get { return _config.AsReadOnly(); }
        }

        public bool AllowSelection { get; private set; }

 
        public void AddConfigItems(IList<PaymentItemConfig> values)
        {
            // Appends rather than replaces, so calling it again adds more entries.
            this._config.AddRange(values);
        }
    }

    public  class PaymentItemConfig:DomainEntity
    {
        public string Key { get; private set; }
        public string Value { get; private set; }
        public bool Display { get; private set; }
        public bool IsSensitive { get; private set; }

        public PaymentItem PaymentItem { get; private set; }

        public PaymentItemConfig()
        {
        }




    }

}
