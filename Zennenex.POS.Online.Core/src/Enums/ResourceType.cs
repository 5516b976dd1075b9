/*
 * Byte-backed media kinds; Image at 0 is what an unset value reads as.
 */
namespace Zennenex.POS.Online.Core.Enums
{
    public enum ResourceType :byte
    {
        Image=0,
        Audio=1,
        Video=2
    }
}
