using System.Configuration;

namespace Zennenex.Utility
{
    public static partial class ConfigFileUtility
    {
        /// <summary>
        /// Chooses the configuration a program reads: the POS reads its own; a program deployed with
        /// its own settings (DeploymentConfigFile) reads the config beside executablePath; the other
        /// programs read the POS's config, found through their ZennenexPOSInstallationPath key.
        /// </summary>
        public static void SetConfigFileUtility(string executablePath, ApplicationType applicationType)
        {
            if (applicationType == ApplicationType.LORVIRO)
                CurrentApplicationConfigFileUtility.SetPathToLorviro();
            else if (applicationType == ApplicationType.DeploymentConfigFile)
                SetInstallationPathFinderStrategy(new ExecutableConfigStrategy(executablePath));
            else
                CurrentApplicationConfigFileUtility.SetPathToInstallationPathKeyInConfig();
        }

        public static string ZennenexPOSExecutablePath
        {
            get { return CurrentApplicationConfigFileUtility.ZennenexPOSExecutablePath; }
        }

        public static string ZennenexPOSCfgPath
        {
            get { return CurrentApplicationConfigFileUtility.ZennenexPOSCfgPath; }
        }

        private class ExecutableConfigStrategy : IConfigFileUtilityInstallationPathFinderStrategy
        {
            private readonly string executablePath;
            private System.Configuration.Configuration config;

            public ExecutableConfigStrategy(string executablePath)
            {
                this.executablePath = executablePath;
            }

            public System.Configuration.Configuration Config
            {
                get { return config ?? (config = ConfigurationManager.OpenExeConfiguration(executablePath)); }
            }
        }
    }
}
