/*
 * Result of a device transaction: response fields, a status code whose text comes from
 * Common.ErrorMessage, a masked card number, and an OptionalField that falls back to a localized
 * message for the response code. The constructor first replaces null fields, then reads and writes
 * back every writable property, so getters such as CardNo and OptionalField run during
 * construction.
 */
using System;
using System.Globalization;
using System.Reflection;
using PcPos.Properties;

namespace PcPosDll
{
  public class PosResult : EventArgs
  {
    private string _pan;
    private string _optionalField;

    public PosResult()
    {
      try
      {
        // The field loop must run before the property loop; it sets _pan and _optionalField to ""
        // so the getters called next do not hit null.
        foreach (var fieldInfo in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public
                                                                           | BindingFlags.NonPublic |
                                                                           BindingFlags.Static |
                                                                           BindingFlags.DeclaredOnly))
        {
          var value = fieldInfo.GetValue(this) ?? "";
          if (Common.IsNumericType(value)) value = "0";
          fieldInfo.SetValue(this, Convert.ChangeType(value, fieldInfo.FieldType));
        }

        foreach (var propertyInfo in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public |
                                                             BindingFlags.SetProperty))
          if (propertyInfo.CanWrite)
          {
            var value = propertyInfo.GetValue(this, null) ?? "";
            if (Common.IsNumericType(value)) value = "0";
            propertyInfo.SetValue(this, Convert.ChangeType(value, propertyInfo.PropertyType), null);
          }
      }
      catch (Exception e)
      {
        Console.WriteLine(e.ToString());
        throw;
      }
    }


    public string PacketType { get; set; }
    public string ResponseCode { get; set; }
    public string Amount { get; set; }

    public string CardNo
    {
      get
      {
        try
        {
          // Masks as in PosLogResult: first 6, six asterisks, last 4. A value under 6 characters
          // throws, is printed, then rethrown.
          if (_pan.StartsWith("\0", StringComparison.Ordinal))
            return string.Empty;
          if (_pan.Length != 0)
            return _pan.Substring(0, 6) + "******" + _pan.Substring(_pan.Length - 4, 4);
          return "";
        }
        catch (Exception e)
        {
          Console.WriteLine(e.Message);
          throw;
        }
      }
      set => _pan = value;
    }

    public string ProccessingCode { get; set; }
    public string TransactionNo { get; set; }
    public string TransactionTime { get; set; }
    public string TransactionDate { get; set; }
    public string Rrn { get; set; }
    public string ApprovalCode { get; set; }
    public string Terminal { get; set; }
    public string Merchant { get; set; }

    public string OptionalField
    {
      get
      {
        // Compares status texts, not codes, so the lookup happens only when the status message
        // equals code 4's message; otherwise even a stored value is hidden.
        if (PcPosStatus != Common.ErrorMessage(4))
          return string.Empty;
        var resourceManager = Resources.ResourceManager;
        var resourceSet = resourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true);
        // The current culture's resources, falling back to parent cultures, are searched by key,
        // e.g. ResponseCode "51" tries "SwitchCode_51", then "PosCode_51". A non-empty stored
        // value takes precedence over either.
        var message = resourceSet.GetString("SwitchCode_" + ResponseCode);
        if (string.IsNullOrEmpty(message))
          message = resourceSet.GetString("PosCode_" + ResponseCode);
        return !string.IsNullOrEmpty(_optionalField) ? _optionalField : message;
      }
      set => _optionalField = value;
    }

    public string PcPosStatus => Common.ErrorMessage(PcPosStatusCode);
    public int PcPosStatusCode { get; set; }
  }
}
