/*
 * Loads a configuration lazily: it opens the Pocket PC server executable's config in the current
 * directory, reads its installation path setting, then opens the executable config at that path
 * instead. The result is cached in one field, so both opens happen only on the first access.
 */
using System;
using System.Configuration;
using System.Linq;
using System.IO;

namespace Zennenex.Utility
{
    public class ConfigFileUtilityInstallationPathFinderStrategy_ManualConfigPathHasInstallationPathKey_PPC : IConfigFileUtilityInstallationPathFinderStrategy
    {
        private const String PocketPCServerExeConfigFileName = "Zennenex POS Pocket PC Server.exe";

        /// <summary>
        /// Resolved against the current directory when the object is constructed.
        /// </summary>
        private String PocketPCServerExeConfigFilePath = Path.Combine(Environment.CurrentDirectory, "Zennenex POS Pocket PC Server.exe");

        private Configuration config;
        public Configuration Config
        {
            get
            {
                if(this.config == null)
                {
                    // Get the original server config file.
                    String filePath = null;
                    // Assigned before the lookup so that the Config read below returns this first
                    // config instead of recursing.
                    this.config = ConfigurationManager.OpenExeConfiguration(this.PocketPCServerExeConfigFilePath);
                    // Get installation path.
                    if (config.AppSettings.Settings.AllKeys.Contains("ZennenexPOSInstallationPath"))
                    {
                        // If the key is absent, filePath stays null for the second open.
                        filePath = Config.AppSettings.Settings["ZennenexPOSInstallationPath"].Value;
                    }

                    // Get config file out of the true installation path.
                    this.config = ConfigurationManager.OpenExeConfiguration(filePath);
                }

                // Later reads return the cached second configuration.
                return this.config;
            }
        }
    }
}
