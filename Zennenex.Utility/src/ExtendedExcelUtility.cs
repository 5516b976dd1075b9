/*
 * Writes a list of objects to a new .xlsx file with EPPlus. The file has one right-to-left
 * worksheet, a header row from the column descriptors, and one row per object. Each cell comes
 * from a property path that can reach into nested objects. The value is converted to the
 * property's declared type, with nullable types unwrapped. Dates are written as text, enums as
 * their display name, and any other value as it is.
 */
using System.Collections.Generic;
using System;
using System.IO;
using OfficeOpenXml;
using System.Reflection;
using OfficeOpenXml.Style;
using Zennenex.Utility.Extenstion;

namespace Zennenex.Utility
{
    public static class ExcelUtility<T>
    {
        public static void ExportToExcel(List<T> data, ExcelColumn[] columns, string fileName)
        {
            using (var package = new ExcelPackage())
            {
                package.Workbook.Properties.Author = "LORVIRO";
                package.Workbook.Properties.Title = "LORVIRO Excel Export";
                package.Workbook.Properties.Created = DateTime.Now;

                var ws = package.Workbook.Worksheets.Add("Sheet 1");
                ws.View.RightToLeft = true;

                // EPPlus cells are 1-based, so descriptor i goes to column i + 1, and data starts
                // on row 2 below the headers.
                for (int i = 0; i < columns.Length; i++)
                {
                    ws.Cells[1, i + 1].Value = columns[i].HeaderName;
                }

                var row = 2;
                foreach (var model in data)
                {
                    for (var column = 0; column < columns.Length; column++)
                    {
                        // The same path is resolved twice: once for the value and once for the
                        // property's declared type.
                        var objValue = PropertyUtility.GetPropertyValue(model, columns[column].PropertyName);
                        PropertyInfo itemPropInfo = typeof(T).GetNestedProperty(columns[column].PropertyName, BindingFlags.Public | BindingFlags.Instance);

                        Type itemType = Nullable.GetUnderlyingType(itemPropInfo.PropertyType) ?? itemPropInfo.PropertyType;
                        // ChangeType makes the value match the declared type so the type checks
                        // below apply; a null value skips conversion and leaves an empty cell.
                        object convertedObjValue = objValue == null ? null : Convert.ChangeType(objValue, itemType);

                        if (convertedObjValue == null)
                        {
                            ws.Cells[row, column + 1].Value = null;
                        }
                        else if (itemType == typeof(DateTime))
                        {
                            // Dates are stored as text in year/month/day hour:minute form, so the
                            // cell holds a string rather than an Excel date.
                            ws.Cells[row, column + 1].Value = ((DateTime)convertedObjValue).ToString("yyyy/MM/dd HH:mm");
                        }
                        else if (itemType.IsEnum)
                        {
                            ws.Cells[row, column + 1].Value = ((Enum)convertedObjValue).GetDisplayName();
                        }
                        else
                        {
                            ws.Cells[row, column + 1].Value = convertedObjValue;
                        }
                    }
                    row++;
                }

                // The file is written only after every row is filled, so an exception while
                // filling leaves no file behind.
                var file = new FileInfo(fileName);
                package.SaveAs(file);
            }
        }
    }

    /// <summary>
    /// Describes how to map properties for display in excel file
    /// </summary>
    public class ExcelColumn
    {
        /// <summary>
        /// Gets or sets the name of the property. (e.g. Journal.JournalAccount.Code)
        /// </summary>
        /// <value>
        /// The name of the property.
        /// </value>
        public string PropertyName { get; set; }
        /// <summary>
        /// Gets or sets the name of the header.
        /// </summary>
        /// <value>
        /// The name of the header.
        /// </value>
        public string HeaderName { get; set; }
    }
}
