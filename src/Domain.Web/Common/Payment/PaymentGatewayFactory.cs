/*
 * Rebuilds concrete gateway objects from stored configuration. It looks up the class whose simple
 * name matches the stored gateway name, then deserializes the JSON data into that class.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LANBERO.Domain.Web.Entities.PaymentAggregate;

namespace LANBERO.Domain.Web.Common.Payment
{
    public interface IPaymentGatewayFactory
    {
        PaymentGateway Create(PaymentConfig paymentEntity);
    }

    public class PaymentGatewayFactory : IPaymentGatewayFactory
    {
        private readonly Dictionary<string, Type> _gatewayTypes;

        public PaymentGateway Create(PaymentConfig paymentEntity)
        {
            // If no scanned type has this name, the dictionary indexer throws
            // KeyNotFoundException.
            var type = _gatewayTypes[paymentEntity.PaymentGateWayName];
            return (PaymentGateway)JsonConvert.DeserializeObject(paymentEntity.Data, type);
        }

        public PaymentGatewayFactory(Assembly paymentGatewayAssembly)
        {
            var baseGatewayType = typeof(PaymentGateway);

            // Built once from every type in the assembly that is assignable to PaymentGateway,
            // including the abstract base. ToDictionary throws if two such types share a simple
            // name.
            _gatewayTypes =
                  ( from type in paymentGatewayAssembly.GetTypes()
                    where baseGatewayType.IsAssignableFrom(type)
                    select type)
                      .ToDictionary(type => type.Name);
        }

    }
}
