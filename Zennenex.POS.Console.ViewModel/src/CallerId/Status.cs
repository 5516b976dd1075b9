/*
 * Five call states, Incoming through Missed plus a final Default member, valued 0 to 4.
 */
namespace Zennenex.POS.Console.ViewModel.CallerId
{
    public enum Status
    {
        Incoming,
        Answered,
        Finished,
        Missed,
        Default,
    }
}
