using System;
using System.Configuration;
using System.IO;
using Xunit;
using Zennenex.Infrastructure.Enums;
using Zennenex.LicenseManager.Client.Business;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;

namespace Settings.Tests
{
    public class CurrentSettingsTests
    {
        /// <summary>
        /// Opens the config file at the given path instead of the installation's own.
        /// </summary>
        private class TempConfigFile : IConfigFileUtilityInstallationPathFinderStrategy
        {
            public TempConfigFile(string path)
            {
                Config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = path }, ConfigurationUserLevel.None);
            }

            public Configuration Config { get; private set; }
        }

        [Fact]
        public void LocalSettingsAreReadFromTheConfigFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            File.WriteAllText(path, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"LicenseServerSecondaryLockIpAddress\" value=\"127.0.0.1\" /></appSettings></configuration>");
            // The strategy is static and must be set before the service is built, since
            // LocalSettings is read from it.
            ConfigFileUtility.SetInstallationPathFinderStrategy(new TempConfigFile(path));

            var service = new SettingControllerService(null);
            Assert.Equal("127.0.0.1", service.LocalSettings.LicenseServerSecondaryLockIpAddress);
            // A key missing from the file reads as null, not as an empty string.
            Assert.Null(service.LocalSettings.LicenseServerSecondaryCustomerId);
        }

        [Fact]
        public void DatesAreShownInTheJalaliCalendar()
        {
            var date = new DateTime(2023, 3, 25, 9, 7, 0);
            // 25 March 2023 is 5 Farvardin 1402. The short form is unpadded; the long form pads
            // month and day and puts the time first.
            Assert.Equal("1402/1/5", CurrentSettings.getJalaliDatePartStr(date));
            Assert.Equal("09:07 1402/01/05", CurrentSettings.getJalaliLongDateStr(date));
        }

        [Fact]
        public void FeatureIsRefusedWithoutLicence()
        {
            // With only the loopback address and no licence loaded, HasFeature is expected to
            // refuse.
            LicenseController.Instance.Initialize("127.0.0.1");
            Assert.False(CurrentSettings.HasFeature(FeatureTypes.Bank));
        }
    }
}
