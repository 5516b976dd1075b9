/*
 * Reads and writes appSettings values, either in the running program's configuration or in another
 * program's config file given by path. Each typed getter goes through GetValue and returns its
 * default when the key is missing, the file cannot be opened or the text does not parse. Setters
 * replace a key by removing and re-adding it, save the file and refresh the in-memory appSettings
 * section. They return false instead of throwing on failure.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Zennenex.POS.UpdateManager.Utilities
{
    class ConfigFileUtility
    {
        public static string[] GetAllKeys(string configFilePath)
        {
            Configuration config;
            try
            {
                // OpenExeConfiguration takes the executable path and appends ".config" itself, so
                // the suffix is stripped first: X.exe.config becomes X.exe.
                config = ConfigurationManager.OpenExeConfiguration(configFilePath.Replace(".config", ""));
            }
            catch
            {
                // An unopenable file and a file whose settings cannot be read both give null
                // rather than an empty array.
                return null;
            }
            try
            {
                return config.AppSettings.Settings.AllKeys;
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
        public static string GetStringValue(string configFilePath, string key, string defaultValue)
        {
            string value = GetValue(configFilePath, key);
            if (value == null)
            {
                return defaultValue;
            }
            return value;

        }

        public static bool GetBoolValue(string key, bool defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            // The comparison ignores case, and only the words true and false count; "1" or "yes"
            // returns the default.
            if (value.ToLower().Equals("true"))
            {
                return true;
            }
            else if (value.ToLower().Equals("false"))
            {
                return false;
            }
            return defaultValue;
        }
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
            else if (value.ToLower().Equals("false"))
            {
                return false;
            }
            return defaultValue;
        }

        public static int GetIntValue(string key, int defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                // Any parse failure returns the default, for example "12a" or a number beyond the
                // int range.
                return int.Parse(value);
            }
            catch
            {
                return defaultValue;
            }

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
                return int.Parse(value);
            }
            catch
            {
                return defaultValue;
            }

        }

        public static long GetLongValue(string key, long defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return long.Parse(value);
            }
            catch
            {
                return defaultValue;
            }

        }

        public static float GetFloatValue(string key, float defaultValue)
        {
            string value = GetValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                // float.Parse uses the current culture, so the stored decimal separator must match
                // it; SetValue(float) writes with that same culture.
                return float.Parse(value);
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

        public static bool SetValue(string key, string value)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Removing first makes the new value replace any earlier one for the key.
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
                // Modified mode writes only the changed settings. RefreshSection makes later
                // ConfigurationManager.AppSettings reads see the new value without a restart.
                config.Save(ConfigurationSaveMode.Modified);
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
            return SetValue(key, value.ToString());
        }
        public static bool SetValue(string key, int value)
        {
            return SetValue(key, value.ToString());
        }
        public static bool SetValue(string key, float value)
        {
            return SetValue(key, value.ToString());
        }
        public static bool SetValue(string key, long value)
        {
            return SetValue(key, value.ToString());
        }
        public static bool SetValue(string configFilePath, string key, string value)
        {
            Configuration config;
            try
            {
                // Same path handling as GetAllKeys; a file that cannot be opened returns false.
                config = ConfigurationManager.OpenExeConfiguration(configFilePath.Replace(".config", ""));
            }
            catch
            {
                return false;
            }
            try
            {
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string GetValue(string key)
        {
            // Opening the configuration sits outside the try, so a failure here throws instead of
            // returning null.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            try
            {
                // A missing key yields a null element, and its Value access throws
                // NullReferenceException, which is turned into null.
                return config.AppSettings.Settings[key].Value;
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }
        public static string GetValue(string configFilePath, string key)
        {
            Configuration config;
            try
            {
                config = ConfigurationManager.OpenExeConfiguration(configFilePath.Replace(".config", ""));
            }
            catch
            {
                return null;
            }
            try
            {
                // Same missing-key handling as the overload above; here a failure to open the file
                // also gives null.
                return config.AppSettings.Settings[key].Value;
            }
            catch (NullReferenceException)
            {
                return null;
            }

        }
    }
}
