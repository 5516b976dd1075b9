namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Reserved member ids: General (1) is the walk-in member an order has when no member is chosen.
    /// </summary>
    public enum MemberSubscriptionCode
    {
        General = 1
    }
}
