// Stand-in for the Ozeki VoIP SDK (Ozeki.Network, Ozeki.Network.Nat): only the enum members the code names.
namespace Ozeki.Network
{
    public enum TransportType
    {
        UDP,
        Tcp
    }
}

namespace Ozeki.Network.Nat
{
    public enum NATTraversalMethodType
    {
        None,
        STUN,
        SIP_ALG
    }
}
