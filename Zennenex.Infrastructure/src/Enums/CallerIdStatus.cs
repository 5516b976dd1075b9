namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// A call's status as the console's call list shows it; the numbers are those of
    /// Zennenex.CallerId.Model.CallStatus, which the list casts from.
    /// </summary>
    public enum CallerIdStatus
    {
        Incoming = 0,
        Answered = 1,
        Finished = 2,
        Missed = 3
    }
}
