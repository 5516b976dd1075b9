namespace Zennenex.POS.Online.Lorviro.Enums
{
    /// <summary>
    /// The Velrabex platform's order status codes (Order.StatusCode). New, Accepted and Canceled
    /// take the numbers of VMSCore's New, Accept and Reject; the others follow its last one.
    /// </summary>
    public enum VelrabexOrderStatus
    {
        New = 1,
        Accepted = 2,
        Canceled = 3,
        Created = 6,
        Pending = 7,
        Scheduled = 8
    }
}
