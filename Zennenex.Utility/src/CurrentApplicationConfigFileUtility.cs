/*
 * Works out and caches the paths of the main application's executable, its config and the data
 * files kept next to it. It also selects which configuration ConfigFileUtility reads. The paths
 * come from SetPath. The first property get calls it lazily, taking the executable path from an
 * installation-path key in the running program's own config. SetZennenexPOSExecutablePath and
 * SetPathToLorviro call it directly. All state is static; once isLoaded is set, the properties
 * return the same values until SetPath runs again.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace Zennenex.Utility
{
    public static class CurrentApplicationConfigFileUtility
    {
        /// <summary>
        /// Set only when SetPath finishes without an exception; until then every property getter
        /// calls AutoSetPath again.
        /// </summary>
        private static bool isLoaded;
        private static string zennenexPOSExecutablePath;
        private static string zennenexPOSInstallationFolder;
        private static string zennenexPOSExecutableConfigPath;
        private static string zennenexPOSCfgPath;
        private static string zennenexPOSPrinterSettingFilePath;
        private static string zennenexPOSResourcesFilePath;

        /// <summary>
        /// Opened once from the running executable's config, and shared by GetValue and SetValue.
        /// </summary>
        private static System.Configuration.Configuration config;
        private const string zennenexPOSInstallationFolderKey = "ZennenexPOSInstallationPath";

        private static System.Configuration.Configuration Config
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

        public static void SetZennenexPOSExecutablePath(string value)
        {
            // The stored value is used as the executable's full path, not as a folder: SetPath
            // takes its directory as the installation folder. The key is written before
            // AutoSetPath so that the re-derivation reads the new value from the cached Config.
            SetValue(zennenexPOSInstallationFolderKey, value);
            AutoSetPath();
        }

        private static string GetValue(string key)
        {
            try
            {
                // A missing key makes the indexer yield null and .Value throw
                // NullReferenceException, which is turned into null here.
                return Config.AppSettings.Settings[key].Value;
            }
            catch (System.NullReferenceException)
            {
                return null;
            }
        }

        private static bool SetValue(string key, string value)
        {
            try
            {
                // This is the same replace-and-save sequence as ConfigFileUtility.SetValue, but it
                // runs on this class's cached Config.
                Config.AppSettings.Settings.Remove(key);
                Config.AppSettings.Settings.Add(key, value);
                Config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string ZennenexPOSExecutablePath
        {
            get
            {
                // Each getter triggers the lazy load; if the load fails, isLoaded stays false and
                // the next get tries again.
                if (!isLoaded)
                    AutoSetPath();
                return zennenexPOSExecutablePath;
            }
            private set { zennenexPOSExecutablePath = value; }
        }

        public static string ZennenexPOSInstallationFolder
        {
            get
            {
                if (!isLoaded)
                    AutoSetPath();
                return zennenexPOSInstallationFolder;
            }
            private set { zennenexPOSInstallationFolder = value; }
        }

        public static string ZennenexPOSExecutableConfigPath
        {
            get
            {
                if (!isLoaded)
                    AutoSetPath();
                return zennenexPOSExecutableConfigPath;
            }
            private set { zennenexPOSExecutableConfigPath = value; }
        }

        public static string ZennenexPOSCfgPath
        {
            get
            {
                if (!isLoaded)
                    AutoSetPath();
                return zennenexPOSCfgPath;
            }
            private set { zennenexPOSCfgPath = value; }
        }

        public static string ZennenexPOSPrinterSettingFilePath
        {
            get
            {
                if (!isLoaded)
                    AutoSetPath();
                return zennenexPOSPrinterSettingFilePath;
            }
            private set { zennenexPOSPrinterSettingFilePath = value; }
        }

        public static string ZennenexPOSResourcesFilePath
        {
            get
            {
                if (!isLoaded)
                    AutoSetPath();
                return zennenexPOSResourcesFilePath;
            }
            private set { zennenexPOSResourcesFilePath = value; }
        }

        private static void AutoSetPath()
        {
            SetPath(GetZennenexPOSInstallationPath());
        }

        public static void SetPathToLorviro()
        {
            ConfigFileUtility.SetInstallationPathFinderStrategy(new ConfigFileUtilityInstallationPathFinderStrategy_LORVIRO());
            // The running program itself becomes the main executable, and ConfigFileUtility reads
            // the program's own config.
            SetPath(Application.ExecutablePath);
        }

        public static void SetPathToInstallationPathKeyInConfig()
        {
            // Only the strategy changes and the cached paths are left as they are; the new
            // strategy reads ZennenexPOSExecutablePath, which loads the paths if needed.
            ConfigFileUtility.SetInstallationPathFinderStrategy(new ConfigFileUtilityInstallationPathFinderStrategy_CurrentConfigHasInstallationPathKey());
        }

        public static void SetPathToExternalInstallationPathKey_PPCServer()
        {
            // Only the strategy changes here; that strategy takes the installation path from a
            // separate server executable's config in the working directory.
            ConfigFileUtility.SetInstallationPathFinderStrategy(new ConfigFileUtilityInstallationPathFinderStrategy_ExternalConfigPathHasInstallationPathKey_PPCServer());
        }

        private static void SetPath(string applicationExecutablePath)
        {
            try
            {
                // For C:\App\Main.exe, the folder is C:\App and the config is
                // C:\App\Main.exe.config. The three data files are C:\App joined with their fixed
                // file names.
                zennenexPOSExecutablePath = applicationExecutablePath;
                zennenexPOSInstallationFolder = Path.GetDirectoryName(applicationExecutablePath);
                zennenexPOSExecutableConfigPath = applicationExecutablePath + ".config";
                zennenexPOSCfgPath = Path.Combine(zennenexPOSInstallationFolder, "LORVIRO.cfg");
                zennenexPOSPrinterSettingFilePath = Path.Combine(zennenexPOSInstallationFolder, "PrintersSetting.xml");
                zennenexPOSResourcesFilePath = Path.Combine(zennenexPOSInstallationFolder, "Ralnozo.Resources.lorviro");
                // Set last, so an exception in an earlier step leaves isLoaded false; fields
                // assigned before the failure keep their new values.
                isLoaded = true;
            }
            catch (Exception) { /*exception eating is intentional*/ }
        }

        private static string GetZennenexPOSInstallationPath()
        {
            var zennenexPosInstallationPath = GetValue(zennenexPOSInstallationFolderKey);
            // A missing key becomes an empty string, so SetPath never receives null from this
            // path.
            if (zennenexPosInstallationPath == null)
                return string.Empty;
            return zennenexPosInstallationPath;
        }
    }
}
