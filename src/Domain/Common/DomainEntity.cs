/*
 * Base for entities identified by a Guid, which is a fresh random one unless a constructor
 * supplies it.
 */
namespace LANBERO.Domain.Common
{
    public abstract class DomainEntity
    {
        protected DomainEntity() : this(Guid.NewGuid()) { }

        protected DomainEntity(Guid id) => Id = id;

        public Guid Id { get; protected set; }
    }
}
