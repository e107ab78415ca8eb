/*
 * Base for gateway settings objects, giving each an Id and a local-time creation stamp; the
 * parameterless constructor generates a fresh Guid.
 */
using System;

namespace LANBERO.Domain.Web.Common.Payment
{
    public abstract class PaymentGateway
    {
        protected PaymentGateway() : this(Guid.NewGuid())
        {
            // This overwrites the value just set by the chained constructor with a slightly later
            // time.
            this.CreatedDate = DateTime.Now;
        }

        protected PaymentGateway(Guid id)
        {
            this.Id = id;
            this.CreatedDate = DateTime.Now;
        }

        public required string Name { get; set; }
        public string Description { get; set; }
        public Guid Id { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
