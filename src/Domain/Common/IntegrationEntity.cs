/*
 * Abstract DomainEntity subtype with no members of its own; instances get a random Guid Id by
 * default.
 */
namespace LANBERO.Domain.Common
{
    public abstract class IntegrationEntity : DomainEntity
    {
    }
}
