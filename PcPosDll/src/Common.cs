using System;

namespace PcPosDll
{
  /// <summary>
  /// Helpers shared by the result classes.
  /// </summary>
  public static class Common
  {
    /// <summary>
    /// True for a boxed value of a numeric type, e.g. 0 (int) or 0m; false for text and null.
    /// </summary>
    public static bool IsNumericType(object value)
    {
      switch (Type.GetTypeCode(value?.GetType()))
      {
        case TypeCode.Byte:
        case TypeCode.SByte:
        case TypeCode.Int16:
        case TypeCode.UInt16:
        case TypeCode.Int32:
        case TypeCode.UInt32:
        case TypeCode.Int64:
        case TypeCode.UInt64:
        case TypeCode.Single:
        case TypeCode.Double:
        case TypeCode.Decimal:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Text of a PcPosStatusCode, which holds a FrameExchangeResponse value: 4 gives "Success".
    /// </summary>
    public static string ErrorMessage(int statusCode)
    {
      return ((FrameExchangeResponse)statusCode).ToString();
    }
  }

  public static class Tuple
  {
    internal static int CombineHashCodes(int h1, int h2)
    {
      return ((h1 << 5) + h1) ^ h2;
    }

    internal static int CombineHashCodes(int h1, int h2, int h3)
    {
      return CombineHashCodes(CombineHashCodes(h1, h2), h3);
    }
  }

  public class PcPosBadInputException : Exception
  {
    public PcPosBadInputException(string message) : base(message)
    {
    }
  }

  public class MaximumValueException : Exception
  {
    public MaximumValueException(string message) : base(message)
    {
    }
  }
}
