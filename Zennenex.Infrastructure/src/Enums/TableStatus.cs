namespace Zennenex.Infrastructure.Enums
{
    public enum TableStatus
    {
        Empty,
        Avalible,
        PreFinal,
        Printed,
        PrintFinal
    }
}
