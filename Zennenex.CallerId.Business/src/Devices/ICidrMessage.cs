/*
 * Message contract that controllers check for emptiness before forwarding.
 */
namespace Zennenex.CallerId.Business.Devices
{
    public interface ICidrMessage
    {
        bool IsEmpty { get; }
    }
}
