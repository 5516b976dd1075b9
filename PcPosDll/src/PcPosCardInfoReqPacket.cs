using System.Collections.Generic;
using System.Text;

namespace PcPosDll
{
  /// <summary>
  /// Builds the card-info request (function code and an empty data length) and reads the reply
  /// laid out as in ResponseCardInfoPacketLen.
  /// </summary>
  public class PcPosCardInfoReqPacket
  {
    /// <summary>
    /// Stored already padded, so the getter's padding only matters for the initial empty value.
    /// </summary>
    private string _functionCode = "";

    public string FunctionCode
    {
      get => _functionCode.PadRight(4, ' ');
      // Values shorter than 4 are space-padded ("12" becomes "12  "); longer ones are kept whole,
      // which shifts the request layout. A null value throws.
      set => _functionCode = value.PadRight(4, ' ');
    }

    public byte[] SerializeRequestData()
    {
      var packetData = new List<byte>();
      packetData.AddRange(Encoding.ASCII.GetBytes(FunctionCode));
      // Three-digit ASCII data length of zero, since this request carries no data.
      packetData.AddRange(Encoding.ASCII.GetBytes("000"));
      return packetData.ToArray();
    }

    public PosCardInfoResult DeSerializeResponseData(byte[] pResponse)
    {
      var packetData = new List<char>(Encoding.ASCII.GetChars(pResponse));
      // Skip the echoed function code and data-length fields to reach the card data.
      var indexPointer = (int)ResponseCardInfoPacketLen.FuncCode + (int)ResponseCardInfoPacketLen.DataLen;
      var result = new PosCardInfoResult();
      // Fields are fixed width and NUL-filled; a reply shorter than the layout makes GetRange
      // throw.
      result.CardInfo = new string(packetData.GetRange(indexPointer, (int)ResponseCardInfoPacketLen.CardInfo).ToArray()).TrimEnd('\0');
      indexPointer += (int)ResponseCardInfoPacketLen.CardInfo;
      result.TerminalId = new string(packetData.GetRange(indexPointer, (int)ResponseCardInfoPacketLen.TerminalId).ToArray()).TrimEnd('\0');
      return result;
    }
  }
}
