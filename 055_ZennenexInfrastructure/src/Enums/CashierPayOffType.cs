namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Kind of one line of a cashier's pay-off; stored as its number in PayOffDetailCashier.PaymentType.
    /// </summary>
    public enum CashierPayOffType
    {
        Cash,
        Bank,
        Company,
        Withdraw,
        Deposit
    }
}
