/*
 * Reads and writes typed appSettings values in a configuration file chosen by a shared strategy.
 * Until a strategy is set, each access builds a new default strategy that opens the running
 * executable's own config. Every typed getter goes through GetValue and returns the caller's
 * default when the key is missing, blank or unparsable. Every typed setter turns its value into
 * text and goes through the string SetValue, which saves the file and reports success as a bool.
 */
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace Zennenex.Utility
{
    public static partial class ConfigFileUtility
    {
        /// <summary>
        /// One strategy is shared by all callers in the process;
        /// CurrentApplicationConfigFileUtility replaces it through
        /// SetInstallationPathFinderStrategy.
        /// </summary>
        private static IConfigFileUtilityInstallationPathFinderStrategy _strategy;
        public static void SetInstallationPathFinderStrategy(IConfigFileUtilityInstallationPathFinderStrategy strategy)
        {
            _strategy = strategy;
        }


        private static IConfigFileUtilityInstallationPathFinderStrategy GetInstallationPathFinderStrategy()
        {
            // The default is not stored in _strategy, so while none is set every Config access
            // creates a new strategy and opens the configuration again.
            if (_strategy == null)
                return new ConfigFileUtilityInstallationPathFinderStrategy_LORVIRO();

            return _strategy;
        }

        private static System.Configuration.Configuration Config { get { return GetInstallationPathFinderStrategy().Config; } }

        public static string GetStringValue(string key, string defaultValue)
        {
            string value = GetValue(key);
            // Missing, empty and whitespace-only values all yield defaultValue, so a blank string
            // can never be read back through this method.
            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;
            return value;
        }

        public static bool GetBoolValue(string key, bool defaultValue)
        {
            string value = GetValue(key);
            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;

            // Matching ignores case, so "True" and "TRUE" both give true; other text such as "yes"
            // or "1" falls back to defaultValue.
            if (value.ToLower().Equals("true"))
                return true;
            if (value.ToLower().Equals("false"))
                return false;
            return defaultValue;
        }

        public static int GetIntValue(string key, int defaultValue)
        {
            string value = GetValue(key);
            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;
            try
            {
                // Text such as "12.5" or a number beyond the int range makes Parse throw, and the
                // catch turns that into defaultValue.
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
            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;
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
            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;
            try
            {
                // Parsing follows the current culture's decimal separator; text that does not
                // parse gives defaultValue.
                return float.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static Color GetColorValue(string key, Color defaultValue)
        {
            string value = GetValue(key);
            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;
            try
            {
                // Expects "#AARRGGBB": character 0 is skipped and four hex pairs become alpha,
                // red, green and blue. For example, "#FF336699" gives A=255, R=51, G=102, B=153.
                // Shorter text makes Substring throw, which returns defaultValue.
                return Color.FromArgb(byte.Parse(value.Substring(1, 2), NumberStyles.HexNumber), byte.Parse(value.Substring(3, 2), NumberStyles.HexNumber), byte.Parse(value.Substring(5, 2), NumberStyles.HexNumber), byte.Parse(value.Substring(7, 2), NumberStyles.HexNumber));
            }
            catch
            {
                return defaultValue;
            }
        }

        public static bool SetValue(string key, Color value)
        {
            // WPF Color.ToString writes the "#AARRGGBB" form that GetColorValue reads back.
            return SetValue(key, value.ToString());
        }

        public static bool SetValue(string key, bool value)
        {
            // bool.ToString writes "True" or "False", which GetBoolValue accepts because it
            // lowercases before comparing.
            return SetValue(key, value.ToString());
        }

        public static bool SetValue(string key, int value)
        {
            return SetValue(key, value.ToString());
        }

        public static bool SetValue(string key, float value)
        {
            // Written with the current culture, the same culture float.Parse uses in
            // GetFloatValue.
            return SetValue(key, value.ToString());
        }

        public static bool SetValue(string key, long value)
        {
            return SetValue(key, value.ToString());
        }

        private static string GetValue(string key)
        {
            try
            {
                // Checking AllKeys first keeps a missing key from reaching the indexer; missing
                // keys come back as an empty string, which every getter treats as absent.
                bool contains = Config.AppSettings.Settings.AllKeys.Contains(key);
                if (contains)
                {
                    return Config.AppSettings.Settings[key].Value;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (System.NullReferenceException)
            {
                // Only a NullReferenceException is treated as an absent key; other exception types
                // reach the caller.
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        public static bool SetValue(string key, string value)
        {
            try
            {
                // Config is read once into a local because, under the default strategy, each
                // property read opens a new Configuration. The edits and the Save must act on the
                // same object.
                System.Configuration.Configuration config = Config;
                // Remove followed by Add leaves the key with exactly one value, whether or not it
                // existed before.
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
                config.Save(ConfigurationSaveMode.Modified);
                // Makes ConfigurationManager re-read appSettings on its next access, so readers
                // through ConfigurationManager.AppSettings see the saved value.
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }
            catch
            {
                // Any failure while changing or saving the file, such as a read-only file, gives
                // false instead of an exception.
                return false;
            }
        }
    }

    /// <summary>
    /// Opens the running executable's own config on first use and keeps it for the life of this
    /// instance.
    /// </summary>
    public class ConfigFileUtilityInstallationPathFinderStrategy_LORVIRO : IConfigFileUtilityInstallationPathFinderStrategy
    {
        private System.Configuration.Configuration config;
        public System.Configuration.Configuration Config
        {
            get
            {
                if (config == null)
                {
                    config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                }

                return config;
            }
        }
    }

    /// <summary>
    /// Opens the config of the executable at
    /// CurrentApplicationConfigFileUtility.ZennenexPOSExecutablePath. That property reads an
    /// installation-path key from the running program's own config and loads the value lazily.
    /// </summary>
    public class ConfigFileUtilityInstallationPathFinderStrategy_CurrentConfigHasInstallationPathKey : IConfigFileUtilityInstallationPathFinderStrategy
    {
        private System.Configuration.Configuration config;
        public System.Configuration.Configuration Config
        {
            get
            {
                if (config == null)
                {
                    config = ConfigurationManager.OpenExeConfiguration(CurrentApplicationConfigFileUtility.ZennenexPOSExecutablePath);
                }
                return config;
            }
        }
    }

    public class ConfigFileUtilityInstallationPathFinderStrategy_ExternalConfigPathHasInstallationPathKey_PPCServer : IConfigFileUtilityInstallationPathFinderStrategy
    {
        private const string PocketPCServerExeConfigFileName = "Zennenex POS Pocket PC Server.exe";
        /// <summary>
        /// The path is resolved from the current working directory when the instance is created,
        /// not from the executable's folder.
        /// </summary>
        private string PocketPCServerExeConfigFilePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, PocketPCServerExeConfigFileName);

        private System.Configuration.Configuration config;
        public System.Configuration.Configuration Config
        {
            get
            {
                if (config == null)
                {
                    string zennenexPOSInstallationFolder = null;
                    // The first Configuration is used only to read the installation-path key; it
                    // is then replaced by the configuration of the executable at that path.
                    config = ConfigurationManager.OpenExeConfiguration(PocketPCServerExeConfigFilePath);

                    bool contains = config.AppSettings.Settings.AllKeys.Contains("ZennenexPOSInstallationPath");
                    if (contains)
                    {
                        // Config here returns the object just opened, because config is already
                        // non-null at this point.
                        zennenexPOSInstallationFolder = Config.AppSettings.Settings["ZennenexPOSInstallationPath"].Value;
                    }

                    config = ConfigurationManager.OpenExeConfiguration(zennenexPOSInstallationFolder);
                }

                return config;
            }
        }
    }
}
