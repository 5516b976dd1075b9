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
        Pending=Created,
        // The console's names: an operator's or an automatic accept, an order the platform
        // canceled, and a reject the platform confirmed.
        ApprovedByOperator=AcceptedByOperator,
        AcceptConfirm=AutoAccepted,
        RejectedByServer=Canceled,
        RejectConfirm=8
    }
}
