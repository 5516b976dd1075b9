namespace Zennenex.POS.Online.Core.Enums
{
    /// <summary>
    /// Values are numbered explicitly, so existing numbers must not shift when states are added.
    /// </summary>
    public enum OrderStatusType:byte
    {
        Created=0,
        AcceptedByOperator=1,
        RejectedByOperator=2,
        EditedAndAcceptedByOperator=3,
        AutoAccepted=4,
        Canceled=5,
        Expired=6,
        Failed=7,
        Pending=Created
    }
}
