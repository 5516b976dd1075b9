/*
 * Transport for reaching the device: serial port (0) or LAN (1).
 */
namespace PcPosDll
{
    public enum PcPosConnectionType
    {
        Serial = 0,
        Lan = 1
    }
}
