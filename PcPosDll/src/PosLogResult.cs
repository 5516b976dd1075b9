/*
 * PosLogsResult wraps the parsed log records with a status code, storing the given list itself
 * rather than a copy. PosLogResult holds one record; its reflection constructor turns null members
 * into "" so the masked CardNo getter can run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PcPosDll
{
  
  public class PosLogsResult : EventArgs
  {
    public List<PosLogResult> Items { get; set; }

    public string PcPosStatus => Common.ErrorMessage(PcPosStatusCode);
    public int PcPosStatusCode { get; set; }

    public PosLogsResult(List<PosLogResult> obj)
    {
      Items = obj;
    }
  }
  
  public class PosLogResult
  {
    private string _pan;

    public PosLogResult()
    {
      try
      {
        // Fields are reset before properties because the property loop calls the CardNo getter,
        // which needs _pan already set to "" rather than null.
        foreach (var fieldInfo in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                      BindingFlags.NonPublic | BindingFlags.Static |
                                                      BindingFlags.DeclaredOnly))
        {
          var value = fieldInfo.GetValue(this) ?? "";
          if (Common.IsNumericType(value)) value = "0";
          fieldInfo.SetValue(this, Convert.ChangeType(value, fieldInfo.FieldType));
        }

        // Writable properties are read back and written again, so each value passes through its
        // getter.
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

    public string TransactionType { get; set; }
    public string Amount { get; set; }
    public string TraceNumber { get; set; }
    public string TransactionTime { get; set; }
    public string TransactionDate { get; set; }

    public string CardNo
    {
      get
      {
        try
        {
          // Masks the stored number as the first 6 characters, six asterisks and the last 4, e.g.
          // "1234567890123456" becomes "123456******3456". A leading NUL gives "", and a value
          // under 6 characters makes Substring throw, which is printed and rethrown.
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

    public string Rrn { get; set; }
    public string ResponseCode { get; set; }
  }
}
