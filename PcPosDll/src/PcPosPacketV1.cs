/*
 * Builds the version-one log request and parses its reply. SerializeRequestData writes, as ASCII,
 * the function code (4), DataLength (3), the two-digit transaction count and the transaction type
 * as decimal text. DeSerializeResponseData reads a 4-character code and a 3-character length, then
 * cuts 60-character records into PosLogResult objects. DataLength is computed on first read and
 * cached, so set the count and type before reading it or serializing.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PcPosDll
{
  public class PcPosPacketV1
  {
    private string _functionCode = "";
    private string _dataLength = "-1";
    private string _lastTransactionCount = "";
    private LogTransactionType _lastTransactionType = LogTransactionType.Successful;

    public byte PacketType { get; set; }

    public string FunctionCode
    {
      // Padding only widens; a longer code stays whole.
      get => _functionCode.PadRight(4, ' ');
      set => _functionCode = value.PadRight(4, ' ');
    }

    public string DataLength
    {
      get
      {
        // While still the "-1" sentinel, the length becomes the count's characters plus the type's
        // digits, e.g. count "05" with a one-digit type gives "003". The result is cached, so
        // later count or type changes are ignored.
        if (_dataLength.Equals("-1"))
          _dataLength =
            (_lastTransactionCount.Length + ((int)_lastTransactionType).ToString().Length).ToString("000");
        return _dataLength.PadRight(3, ' ');
      }

      set => _dataLength = value.PadRight(3, ' ');
    }

    public string LastTransactionCount
    {
      get => _lastTransactionCount.PadRight(2, ' ');
      set
      {
        // "00" is stored first, so a rejected value leaves "00" rather than the previous count.
        // Non-numbers throw InvalidCastException, values over 15 throw MaximumValueException,
        // negatives become "00", and "7" becomes "07".
        _lastTransactionCount = "00";
        var count = 0;
        try
        {
          if (!int.TryParse(value, out count))
            throw new InvalidCastException();
          if (count > 15)
            throw new
              MaximumValueException("Maximum value exception occured, the max value is 15.");
          if (count < 0)
            value = "00";
          _lastTransactionCount = value.PadLeft(2, '0');
        }
        catch (Exception)
        {
          throw;
        }
      }
    }

    public LogTransactionType LastTransactionType
    {
      get => _lastTransactionType;
      set => _lastTransactionType = value;
    }

    public short[] ByteArrayToInt16Array(byte[] bytes)
    {
      try
      {
        // Pairs are read in machine byte order; an odd-length array throws on its last byte.
        var dst = new short[bytes.Length / 2];
        for (var i = 0; i < bytes.Length; i += 2)
          dst[i / 2] = BitConverter.ToInt16(bytes, i);
        return dst;
      }
      catch (Exception)
      {
        throw;
      }
    }

    public byte[] SerializeRequestData()
    {
      try
      {
        var packetData = new List<byte>();
        packetData.AddRange(Encoding.ASCII.GetBytes(FunctionCode));
        packetData.AddRange(Encoding.ASCII.GetBytes(DataLength));
        packetData.AddRange(Encoding.ASCII.GetBytes(LastTransactionCount));
        var transactionType = ((int)LastTransactionType).ToString();
        packetData.AddRange(Encoding.ASCII.GetBytes(transactionType));
        return packetData.ToArray();
      }
      catch (Exception)
      {
        throw;
      }
    }

    public List<PosLogResult> DeSerializeResponseData(byte[] pResponse)
    {
      try
      {
        var result = new List<PosLogResult>();
        var packetData = new List<char>();
        var indexPointer = 0;
        packetData.AddRange(Encoding.ASCII.GetChars(pResponse));
        var functionCode =
          new string(packetData.GetRange(indexPointer, 4).ToArray()).TrimEnd('\0');
        indexPointer += 4;
        var dataLength =
          new string(packetData.GetRange(indexPointer, 3).ToArray()).TrimEnd('\0');
        indexPointer += 3;
        try
        {
          // The bound is an absolute offset that includes the 7 header characters: length "127"
          // reads records at 7 and 67, then stops. A short buffer throws from GetRange, and a
          // non-numeric length throws FormatException.
          while (indexPointer < int.Parse(dataLength))
          {
            var obj = new PosLogResult();
            // Records are 60 characters wide: 2, 12, 6, 8, 6, 12, 12 and 2, each with trailing
            // NULs trimmed.
            obj.TransactionType =
              new string(packetData.GetRange(indexPointer, 2).ToArray()).TrimEnd('\0');
            indexPointer += 2;
            obj.Amount =
              new string(packetData.GetRange(indexPointer, 12).ToArray()).TrimEnd('\0');
            indexPointer += 12;
            obj.TraceNumber =
              new string(packetData.GetRange(indexPointer, 6).ToArray()).TrimEnd('\0');
            indexPointer += 6;
            obj.TransactionDate =
              new string(packetData.GetRange(indexPointer, 8).ToArray()).TrimEnd('\0');
            indexPointer += 8;
            obj.TransactionTime =
              new string(packetData.GetRange(indexPointer, 6).ToArray()).TrimEnd('\0');
            indexPointer += 6;
            obj.CardNo =
              new string(packetData.GetRange(indexPointer, 12).ToArray()).TrimEnd('\0');
            indexPointer += 12;
            obj.Rrn =
              new string(packetData.GetRange(indexPointer, 12).ToArray()).TrimEnd('\0');
            indexPointer += 12;
            obj.ResponseCode =
              new string(packetData.GetRange(indexPointer, 2).ToArray()).TrimEnd('\0');
            indexPointer += 2;
            result.Add(obj);
          }
        }
        catch (Exception)
        {
          throw;
        }

        return result;
      }
      catch (Exception)
      {
        throw;
      }
    }
  }
}
