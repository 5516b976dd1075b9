namespace Zennenex.Infrastructure.Enums
{
    public enum CallerIdLineStatus
    {
        Free,
        Busy
    }
}
