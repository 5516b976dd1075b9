namespace Zennenex.Infrastructure.Enums
{
    public enum CashierPayOffType
    {
        Cash,
        Bank,
        Company,
        Deposit,
        Withdraw
    }
}
