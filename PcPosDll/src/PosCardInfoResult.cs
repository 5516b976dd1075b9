/*
 * Result carrying card information, a terminal id and a status code whose text comes from
 * Common.ErrorMessage. Its constructor uses reflection to replace nulls, so no string member
 * starts out null.
 */
using System;
using System.Reflection;

namespace PcPosDll
{
  public class PosCardInfoResult : EventArgs
  {
    public PosCardInfoResult()
    {
      try
      {
        // Declared fields, including the private ones behind the auto-properties, are reset. Null
        // becomes "", a value Common.IsNumericType accepts becomes "0" before conversion, and a
        // PosResult-typed field gets a fresh instance.
        foreach (var fieldInfo in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                      BindingFlags.NonPublic | BindingFlags.Static |
                                                      BindingFlags.DeclaredOnly))
        {
          var value = fieldInfo.GetValue(this) ?? "";
          if (Common.IsNumericType(value)) value = "0";
          if (fieldInfo.FieldType == typeof(PosResult))
            fieldInfo.SetValue(this, Activator.CreateInstance(fieldInfo.FieldType));
          else
            fieldInfo.SetValue(this, Convert.ChangeType(value, fieldInfo.FieldType));
        }

        foreach (var propertyInfo in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public |
                                                             BindingFlags.SetProperty))
          if (propertyInfo.CanWrite)
          {
            var value = propertyInfo.GetValue(this, null) ?? "";
            if (Common.IsNumericType(value)) value = "0";
            if (propertyInfo.PropertyType == typeof(PosResult))
              propertyInfo.SetValue(this, Activator.CreateInstance(propertyInfo.PropertyType), null);
            else
              propertyInfo.SetValue(this, Convert.ChangeType(value, propertyInfo.PropertyType), null);
          }
      }
      catch (Exception e)
      {
        Console.WriteLine(e.ToString());
        throw;
      }
    }

    public string CardInfo { get; set; }
    public string TerminalId { get; set; }
    public string PcPosStatus => Common.ErrorMessage(PcPosStatusCode);
    public int PcPosStatusCode { get; set; }
  }
}
