/*
 * One optional request field, its length and data both stored as strings.
 */
namespace PcPosDll
{
    public struct RequestPacketOptField
    {
        public string Length;
        public string Data;
    }
}
