/*
 * Reads and writes appSettings entries in the application's own configuration file, or reads them
 * from another executable's configuration file. Each getter pair works the same way: a private
 * GetValue returns the raw string or null, and the public typed getters turn null or unparsable
 * text into the caller's default. Every call opens the configuration again, so no state is kept
 * between calls. Writes go through the string SetValue, and the bool, int and float overloads
 * convert their value to text first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Garnono.DataTier
{
    /// <summary>
    /// نوعی واسط برای کار کردن با فایل 
    /// Config
    /// </summary>
    public static class ConfigFileUtility
    {
        #region Utility Methods
        /// <summary>
        /// Returns null for a missing key, because the indexer yields null and reading Value then
        /// throws NullReferenceException. Errors while opening the configuration are outside the
        /// try and reach the caller.
        /// </summary>
        private static string GetValue(string key)
        {
            Configuration configuration =
            ConfigurationManager.OpenExeConfiguration
            (ConfigurationUserLevel.None);
            try
            {
                KeyValueConfigurationElement idElement =
                    configuration.AppSettings.Settings[key];
                return idElement.Value;
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }

        public static string GetStringValue(string key, string defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            return value;
        }
        /// <summary>
        /// Comparison ignores case, so "True" or "TRUE" give true; any other text such as "yes" or
        /// "1" gives defaultValue.
        /// </summary>
        public static bool GetBoolValue(string key, bool defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            if (value.ToLower().Equals("true"))
            {
                return true;
            }
            if (value.ToLower().Equals("false"))
            {
                return false;
            }
            return defaultValue;
        }
        /// <summary>
        /// Any parse failure, including overflow such as "2147483648" or empty text, falls back to
        /// defaultValue.
        /// </summary>
        public static int GetIntValue(string key, int defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return Int32.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// float.Parse uses the current culture, so whether "1.5" parses depends on that culture's
        /// decimal separator; failures return defaultValue.
        /// </summary>
        public static float GetFloatValue(string key, float defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return float.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }
        #endregion

        #region For Another File
        /// <summary>
        /// configFilePath is passed to OpenExeConfiguration as an executable path. If opening
        /// fails, null is returned, so the public overloads below fall back to their defaults
        /// instead of throwing.
        /// </summary>
        private static string GetValue(string configFilePath, string key)
        {
            Configuration configuration;
            try
            {
                configuration =
                    ConfigurationManager.OpenExeConfiguration(configFilePath);
            }
            catch
            {
                return null;
            }
            
            string result;
            try
            {
                KeyValueConfigurationElement idElement =
                    configuration.AppSettings.Settings[key];
                result = idElement.Value;
            }
            catch (NullReferenceException)
            {
                result = null;
            }
            return result;
        }

        public static string GetStringValue(string configFilePath, string key, string defaultValue)
        {
            string value = GetValue(configFilePath, key);
            if (value == null)
            {
                return defaultValue;
            }
            return value;
        }
        /// <summary>
        /// Same case-insensitive rule as the single-file version: only "true" or "false" are
        /// recognised.
        /// </summary>
        public static bool GetBoolValue(string configFilePath, string key, bool defaultValue)
        {
            string value = GetValue(configFilePath, key);
            if (value == null)
            {
                return defaultValue;
            }
            if (value.ToLower().Equals("true"))
            {
                return true;
            }
            if (value.ToLower().Equals("false"))
            {
                return false;
            }
            return defaultValue;
        }
        public static int GetIntValue(string configFilePath, string key, int defaultValue)
        {
            string value = GetValue(configFilePath, key);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return Int32.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static float GetFloatValue(string configFilePath, string key, float defaultValue)
        {
            string value = GetValue(configFilePath, key);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return float.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }
        #endregion

        #region SetValue
        /// <summary>
        /// Returns false instead of throwing on any failure, including a failed save.
        /// </summary>
        public static bool SetValue(string key, string value)
        {
            try
            {
                Configuration configuration =
                ConfigurationManager.OpenExeConfiguration
                (ConfigurationUserLevel.None);
                // Removing before adding means a new key and an existing key end up with a single
                // entry holding the new value.
                configuration.AppSettings.Settings.Remove(key);
                configuration.AppSettings.Settings.Add(key, value);
                configuration.Save(ConfigurationSaveMode.Modified);
                // Refreshing makes ConfigurationManager.AppSettings read the saved value on its
                // next access instead of a cached one.
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool SetValue(string key, bool value)
        {
            // bool.ToString writes "True" or "False", which GetBoolValue reads back because its
            // comparison ignores case.
            return SetValue(key, value.ToString());
        }
        public static bool SetValue(string key, int value)
        {
            return SetValue(key, value.ToString());
        }
        public static bool SetValue(string key, float value)
        {
            // ToString uses the current culture, so the value is read back correctly by
            // GetFloatValue under the same culture.
            return SetValue(key, value.ToString());
        }
        #endregion
    }
}
