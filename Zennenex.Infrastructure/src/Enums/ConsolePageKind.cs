namespace Zennenex.Infrastructure.Enums
{
    public enum ConsolePageKind
    {
        SaloonPage,
        Delivery
    }
}
