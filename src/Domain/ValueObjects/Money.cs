/*
 * An amount with its currency code; because it is a record, two Money values are equal when both
 * fields match.
 */
namespace LANBERO.Domain.ValueObjects
{
    public record Money(decimal Amount, string Currency);
}
