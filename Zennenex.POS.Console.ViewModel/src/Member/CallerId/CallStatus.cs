/*
 * Four call states. Unlike CallerId.Status, this enum has no Default member.
 */
namespace Zennenex.POS.Console.ViewModel.Member.CallerId
{
    public enum CallStatus
    {
        Incoming,
        Answered,
        Finished,
        Missed
    }
}
