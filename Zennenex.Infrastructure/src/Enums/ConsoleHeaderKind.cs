namespace Zennenex.Infrastructure.Enums
{
    public enum ConsoleHeaderKind
    {
        Void,
        Facture,
        Invoices,
        DebtorMember,
        AllFactures,
        UnpaidOrdersHistory,
        TemporaryOrders
    }
}
