using System.Globalization;

namespace Zennenex.Utility
{
    public static partial class ConfigFileUtility
    {
        /// <summary>
        /// Reads a bool that defaults to false when the key is missing or not a bool.
        /// </summary>
        public static bool GetBoolValue(string key)
        {
            return GetBoolValue(key, false);
        }

        public static double GetDoubleValue(string key, double defaultValue)
        {
            double value;
            if (double.TryParse(GetValue(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return defaultValue;
        }

        public static bool SetValue(string key, double value)
        {
            return SetValue(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
