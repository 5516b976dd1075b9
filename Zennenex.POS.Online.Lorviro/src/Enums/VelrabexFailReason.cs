namespace Zennenex.POS.Online.Lorviro.Enums
{
    /// <summary>
    /// The Velrabex platform's codes of a failed order action (FailOrder.Code).
    /// </summary>
    public enum VelrabexFailReason
    {
        AcceptOrder_LimitExceeded = 1,
        DeclineOrder_InvalidOperation = 2
    }
}
