/*
 * Fixed framing values: the width of each frame part, three-character version strings, and
 * four-character function codes for the version-one log request and response.
 */
namespace PcPosDll
{
  public class FramePduLen
  {
    /// <summary>
    /// These are static fields, not constants, so a write anywhere changes them for every caller.
    /// </summary>
    public static int Footer = 1;
    public static int Header = 1;
    public static int Length = 3;
    public static int Version = 3;
    public static int Sync = 1;
    public static int Lrc = 1;
    public static int PacketType = 1;
  }

  public class FrameVersion
  {
    public const string Sadad = "000";
    public const string Khadamat = "300";
    public const string SadadEncryption = "001";
    public const string SadadV2 = "002";
  }

  public class FunctionCodeV1
  {
    public const string LastTransactionReq = "0001";
    public const string LastTransactionRes = "0002";
    public const string KuroshSaleTransactionReq = "0003";
    public const string KuroshSaleTransactionRes = "0004";
  }
}
