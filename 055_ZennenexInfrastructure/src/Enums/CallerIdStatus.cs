namespace Zennenex.Infrastructure.Enums
{
    public enum CallerIdStatus
    {
        Missed
    }
}
