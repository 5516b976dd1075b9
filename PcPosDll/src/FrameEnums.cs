/*
 * Outcomes of a frame exchange, its direction, and two frame markers valued 2 and 3.
 */
namespace PcPosDll
{
    public enum FrameExchangeResponse
    {
        NoResponse,
        MaxRetry,
        CanceledByClient,
        CanceledByRemote,
        Success,
        InternalError,
        SimultaneousRequestError
    }

    public enum FrameDirection
    {
        Send,
        Receive
    }


    public enum FramePdu
    {
        Footer = 3,
        Header = 2
    }
}
