/*
 * Turns a typed list into a DataTable named after the element type, with one column per public
 * instance property. Nullable property types are unwrapped to their underlying type. Each element
 * becomes one row, holding its property values in the same order as the columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Zennenex.Utility
{
    public static class Converter
    {
        public static DataTable ToDataTable<TSource>(this IList<TSource> data)
        {
            DataTable dataTable = new DataTable(typeof(TSource).Name);
            var properties = typeof(TSource).GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo info in properties)
            {
                dataTable.Columns.Add(info.Name, Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType);
            }

            foreach (var source in data)
            {
                var row = new object[properties.Length];
                for (int i = 0; i < properties.Length; i++)
                {
                    row[i] = properties[i].GetValue(source, null);
                }
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }
    }
}
