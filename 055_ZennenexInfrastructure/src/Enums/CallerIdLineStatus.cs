namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// State of one caller-id phone line.
    /// </summary>
    public enum CallerIdLineStatus
    {
        Free
    }
}
