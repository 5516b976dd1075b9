/*
 * Plain request settings with no logic; every value is a string except DivideType, an int, and
 * Async, a bool.
 */
namespace PcPosDll
{
  public class PcPosRestRequest
  {
    public string DeviceIp { get; set; }
    public string DevicePort { get; set; }
    public string SerialPort { get; set; }
    public string ConncectionType { get; set; }
    public string SerialNo { get; set; }
    public string MultiMerchant { get; set; }
    public int DivideType { get; set; }
    public string Amount { get; set; }

    public bool Async { get; set; }
  }
}
