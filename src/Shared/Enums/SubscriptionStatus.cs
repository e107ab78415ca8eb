/*
 * Has a single status, Pending, which is also the enum's default zero value.
 */
namespace LANBERO.Shared.Enums
{
    public enum SubscriptionStatus
    {
        Pending
    }
}
