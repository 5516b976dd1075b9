/*
 * Reads a public property, or a dotted path of nested properties, from an object by reflection.
 * The result is null when the object or any step along the path is null or missing.
 */
using System;
using System.Reflection;

namespace Zennenex.Utility
{
    public static class PropertyUtility
    {
        #region Properties / Constants

        #endregion

        #region Setters / Getters

        #endregion

        #region Private Client Methods

        #endregion

        #region Public Client Methods

        public static object GetPropertyValue(object src, string propName)
        {
            if (src == null)
            {
                return null;
            }

            // A null source returns null before this check, so a null name is only rejected on a
            // non-null object.
            if (propName == null)
            {
                throw new ArgumentException("Value cannot be null.", "propName");
            }
            string[] obsType;
            if (propName.Contains("."))
            {
                // Splits off the first segment only, e.g. "Customer.Address.City" becomes
                // "Customer" and "Address.City". The rest of the path is resolved recursively on
                // the first property's value.
                obsType = propName.Split(new[] { '.' }, 2);
                return GetPropertyValue(GetPropertyValue(src, obsType[0]), obsType[1]);
            }
            else
            {
                PropertyInfo prop = src.GetType().GetProperty(propName);
                // A missing property gives null rather than an exception.
                return prop != null ? prop.GetValue(src, null) : null;
            }
        }
        #endregion
    }
}
