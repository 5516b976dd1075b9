/*
 * Byte-backed interface kinds; UnDefined at 0 is what an unset field holds by default.
 */
namespace Zennenex.POS.Online.Core.Enums
{
    public enum OnlineInterfaceType : byte
    {
        UnDefined = 0,
        Kiosk = 1,
        VelraBex = 2,
        EleFood = 3
    }
}
