/*
 * Describes a device by six string properties with value equality, plus a small value-and-index
 * pair.
 */
using System;

namespace PcPosDll
{
  public class PosDevice : EventArgs, IEquatable<PosDevice>
  {
    public string Header { get; set; }

    public string MerchantName { get; set; }

    public string IpAdress { get; set; }

    public string Port { get; set; }

    public string TerminalId { get; set; }

    public string MerchantId { get; set; }

    public bool Equals(PosDevice other)
    {
      // Compares all six properties with string equality; a null argument throws
      // NullReferenceException, and only this typed overload compares by value.
      if (Header == other.Header && MerchantName == other.MerchantName && IpAdress == other.IpAdress &&
          Port == other.Port && TerminalId == other.TerminalId && MerchantId == other.MerchantId) return true;
      return false;
    }

    public override int GetHashCode()
    {
      var hashHeader = Header == null ? 0 : Header.GetHashCode();
      var hashMerchantName = MerchantName == null ? 0 : MerchantName.GetHashCode();
      var hashIpAdress = IpAdress == null ? 0 : IpAdress.GetHashCode();
      var hashPort = Port == null ? 0 : Port.GetHashCode();
      var hashTerminalId = TerminalId == null ? 0 : TerminalId.GetHashCode();
      var hashMerchantId = MerchantId == null ? 0 : MerchantId.GetHashCode();

      // XOR of the six string hashes, with null counting as 0, so devices equal under Equals
      // always get the same hash.
      return hashHeader ^ hashMerchantName ^ hashIpAdress ^ hashPort ^ hashTerminalId ^ hashMerchantId;
    }
  }

  public class MultiMerchantPosDevider
  {
    public string Value { get; set; }

    public int Index { get; set; }
  }
}
