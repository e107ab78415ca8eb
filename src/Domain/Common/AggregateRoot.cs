/*
 * Marks an entity as an aggregate root; both constructors only forward the Id choice to
 * DomainEntity.
 */
namespace LANBERO.Domain.Common
{
    public abstract class AggregateRoot : DomainEntity
    {
        protected AggregateRoot() { }

        protected AggregateRoot(Guid id) : base(id) { }
    }
}
