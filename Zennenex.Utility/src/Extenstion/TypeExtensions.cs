/*
 * Resolves a dotted property path such as "Address.City" by looking up each segment on the type of
 * the previous property. It returns the last PropertyInfo, or null as soon as a segment is
 * missing.
 */
using System;
using System.Reflection;

namespace Zennenex.Utility.Extenstion
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Get the type of a (possibly) nested property
        /// </summary>
        public static PropertyInfo GetNestedProperty(this Type value, string name, BindingFlags bindingAttr)
        {
            var type = value;
            PropertyInfo lastProperty = null;
            foreach (var propertyName in name.Split('.'))
            {
                lastProperty = type.GetProperty(propertyName, bindingAttr);
                if (lastProperty == null)
                {
                    return null;
                }
                type = lastProperty.PropertyType;
            }
            return lastProperty;
        }
    }
}
