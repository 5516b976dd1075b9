using System;
using System.Collections.Generic;
using System.Text;

namespace PcPosDll
{
  /// <summary>
  /// Builds the sale request (widths in RequestPacketLen) and reads the terminal's sale reply
  /// (widths in ResponsePacketLen) into a PosResult.
  /// </summary>
  public class PcPosPacket
  {
    private readonly string[] _opt = { "", "", "", "", "", "", "", "" };

    public string Amount { get; set; } = "";
    public string ProccessingCode { get; set; } = "";
    public string InvoiceNumber { get; set; } = "";
    public string FunctionCode { get; set; } = "";
    public string MessageType { get; set; } = "";

    /// <summary>
    /// Bit n-1 is set when optional field n holds a value; only those fields are sent.
    /// </summary>
    public int BitMap { get; set; }

    public string Opt1 { get => _opt[0]; set => SetOpt(0, value); }
    public string Opt2 { get => _opt[1]; set => SetOpt(1, value); }
    public string Opt3 { get => _opt[2]; set => SetOpt(2, value); }
    public string Opt4 { get => _opt[3]; set => SetOpt(3, value); }
    public string Opt5 { get => _opt[4]; set => SetOpt(4, value); }
    public string Opt6 { get => _opt[5]; set => SetOpt(5, value); }
    public string Opt7 { get => _opt[6]; set => SetOpt(6, value); }
    public string Opt8 { get => _opt[7]; set => SetOpt(7, value); }

    private void SetOpt(int index, string value)
    {
      _opt[index] = value ?? "";
      if (_opt[index].Length > 0)
        BitMap |= 1 << index;
      else
        BitMap &= ~(1 << index);
    }

    private static string Fixed(string value, RequestPacketLen len)
    {
      value = value ?? "";
      return value.Length > (int)len ? value.Substring(0, (int)len) : value.PadRight((int)len, '\0');
    }

    /// <summary>
    /// Layout: message type, processing code, amount, invoice, function code, bitmap byte, then
    /// each optional field whose bit is set as a two-digit length and its text.
    /// </summary>
    public byte[] SerializeRequestData()
    {
      var packetData = new List<byte>();
      packetData.AddRange(Encoding.ASCII.GetBytes(Fixed(MessageType, RequestPacketLen.MessageType)));
      packetData.AddRange(Encoding.ASCII.GetBytes(Fixed(ProccessingCode, RequestPacketLen.ProccessingCode)));
      packetData.AddRange(Encoding.ASCII.GetBytes(Fixed(Amount, RequestPacketLen.Amount)));
      packetData.AddRange(Encoding.ASCII.GetBytes(Fixed(InvoiceNumber, RequestPacketLen.Invoice)));
      packetData.AddRange(Encoding.ASCII.GetBytes(Fixed(FunctionCode, RequestPacketLen.FunctionCode)));
      packetData.Add((byte)BitMap);
      for (var i = 0; i < _opt.Length; i++)
      {
        if ((BitMap & (1 << i)) == 0) continue;
        var opt = new RequestPacketOptField { Length = _opt[i].Length.ToString("00"), Data = _opt[i] };
        packetData.AddRange(Encoding.UTF8.GetBytes(opt.Length + opt.Data));
      }
      return packetData.ToArray();
    }

    /// <summary>
    /// Reads the fixed-width fields in ResponsePacketLen order; a leading STX and trailing '\0'
    /// padding are dropped from each. A reply shorter than the layout throws ArgumentException.
    /// </summary>
    public PosResult DeSerializeResponseData(byte[] pResponse)
    {
      var packetData = new List<char>(Encoding.ASCII.GetChars(pResponse));
      var indexPointer = 0;

      string Next(ResponsePacketLen len)
      {
        var value = new string(packetData.GetRange(indexPointer, (int)len).ToArray());
        indexPointer += (int)len;
        return value.TrimStart('\x02').TrimEnd('\0');
      }

      return new PosResult
      {
        PacketType = Next(ResponsePacketLen.Type),
        ResponseCode = Next(ResponsePacketLen.Responsecode),
        Amount = Next(ResponsePacketLen.Amount),
        CardNo = Next(ResponsePacketLen.CardNo),
        ProccessingCode = Next(ResponsePacketLen.ProcessingCode),
        TransactionNo = Next(ResponsePacketLen.TransactionNo),
        TransactionDate = Next(ResponsePacketLen.TransactionDate),
        TransactionTime = Next(ResponsePacketLen.TransactionTime),
        Rrn = Next(ResponsePacketLen.RRN),
        ApprovalCode = Next(ResponsePacketLen.ApprovalCode),
        Terminal = Next(ResponsePacketLen.Terminal),
        Merchant = Next(ResponsePacketLen.Merchant),
        OptionalField = Next(ResponsePacketLen.OptionalField)
      };
    }
  }
}
