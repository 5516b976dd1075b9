using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Zennenex.POS.UpdateManager;
using Zennenex.POS.UpdateManager.Business;
using Zennenex.POS.UpdateManager.Business.FileDownload;
using Zennenex.POS.UpdateManager.Business.Upgrade;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
using Xunit;

namespace UpdateManager.Tests
{
    public class UpgradeManagerTests
    {
        // An installed POS folder and a downloaded, extracted package of version 2 under a temp root.
        private static (string app, VersionInfo version) Install(bool withPackage)
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string app = Path.Combine(root, "app");
            Directory.CreateDirectory(app);
            File.Copy(typeof(Consts).Assembly.Location, Path.Combine(app, Consts.MainAssemblyFileName));
            File.WriteAllText(Path.Combine(app, Consts.ConfigFileName), "<configuration><appSettings><add key=\"Printer\" value=\"Kitchen\" /></appSettings></configuration>");
            File.WriteAllText(Path.Combine(app, Consts.CfgFileName), "customer settings");
            File.WriteAllText(Path.Combine(app, "Menu.dll"), "old");

            Consts.DownloadFolderPath = Path.Combine(root, "versions");
            Consts.UpgradeBackupFolderPath = Path.Combine(root, "backup");
            Settings.MainAssemblyPath = Path.Combine(app, Consts.MainAssemblyFileName);
            Settings.ConnectionString = "Data Source=db.remote.example;Initial Catalog=LORVIROBank";   // not local: files only

            var version = new VersionInfo { AvailableVersions = new[] { new ApplicationVersionInfo { Version = "2.0", VersionNumber = 2, SetupFileUrl = "http://localhost/setup/Package.zip" } } };
            if (withPackage)
            {
                string package = Path.Combine(Consts.DownloadFolderPath, "2", "Package");
                Directory.CreateDirectory(package);
                File.WriteAllText(Path.Combine(package, "Menu.dll"), "new");
                File.WriteAllText(Path.Combine(package, Consts.CfgFileName), "factory settings");
            }
            return (app, version);
        }

        private static void WaitFor(UpgradeManager manager, params UpgradeManagerStatus[] ends)
        {
            for (int i = 0; i < 200 && Array.IndexOf(ends, manager.Status) < 0; i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void UpgradeCopiesThePackageAndKeepsTheCustomerFiles()
        {
            var (app, version) = Install(true);
            var manager = new UpgradeManager();
            manager.Initialize(version);
            manager.Start();
            WaitFor(manager, UpgradeManagerStatus.Finished, UpgradeManagerStatus.Failed);

            Assert.Equal(UpgradeManagerStatus.Finished, manager.Status);
            Assert.Equal("new", File.ReadAllText(Path.Combine(app, "Menu.dll")));
            Assert.Equal("customer settings", File.ReadAllText(Path.Combine(app, Consts.CfgFileName)));
        }

        [Fact]
        public void MissingPackageFailsTheUpgradeAndRollbackRestoresTheBackup()
        {
            var (app, version) = Install(false);
            var manager = new UpgradeManager();
            manager.Initialize(version);
            manager.Start();
            WaitFor(manager, UpgradeManagerStatus.Finished, UpgradeManagerStatus.Failed);
            Assert.Equal(UpgradeManagerStatus.Failed, manager.Status);
            Assert.True(manager.RollbackRequired());

            File.WriteAllText(Path.Combine(app, "Menu.dll"), "half written");
            manager.Rollback();
            WaitFor(manager, UpgradeManagerStatus.RollbackFinished, UpgradeManagerStatus.RollbackFailed);

            Assert.Equal(UpgradeManagerStatus.RollbackFinished, manager.Status);
            Assert.Equal("old", File.ReadAllText(Path.Combine(app, "Menu.dll")));
        }

        [Fact]
        public void UnreadableDatabaseScriptsFailTheInitializeAndStartRefuses()
        {
            var (_, version) = Install(true);
            Settings.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIROBank";   // local: database steps too
            ZennenexPosSettingsManager.DatabaseVersion = "1.0";
            version.LatestVersion.ScriptFileUrl = "http://localhost/setup/Script.sql";           // not downloaded
            var manager = new UpgradeManager();
            manager.Initialize(version);

            Assert.Equal(UpgradeManagerStatus.Failed, manager.Status);
            Assert.Throws<UpdateManagerException>(() => manager.Start());
        }

        [Fact]
        public void DatabaseScriptsSplitOnlyOnGoLines()
        {
            var (_, version) = Install(false);
            version.LatestVersion.ScriptFileUrl = "http://localhost/setup/Script.sql";
            string folder = DownloadHelper.GetDownloadFolder(version.LatestVersion);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Script.sql"), "CREATE TABLE Ware (\n    Id int,\n    GoodsCode nvarchar(20)\n)\nGO\nSELECT 1");

            var commands = UpgradeDatabaseScriptHelper.GetCommands(version);
            Assert.Equal(2, commands.Count);
            Assert.Contains("GoodsCode", commands[0]);
        }

        [Fact]
        public void AFileThatCannotBeDeletedInThePreviousExtractFolderFailsTheExtract()
        {
            var (_, version) = Install(true);
            Consts.UpdateManagerLogFilePath = Path.Combine(Path.GetTempPath(), "UpgradeManagerLog.txt");   // read when the manager is first made
            var manager = ZennenexUpdateManager.Instance;
            manager.VersionInfo = version;
            string kept = Path.Combine(Consts.DownloadFolderPath, "2", "Package", "Menu.dll");
            System.Diagnostics.Process.Start("chattr", "+i \"" + kept + "\"").WaitForExit();   // immutable: not even root may delete it
            try
            {
                typeof(ZennenexUpdateManager).GetMethod("extractSetupFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
            }
            finally
            {
                System.Diagnostics.Process.Start("chattr", "-i \"" + kept + "\"").WaitForExit();
            }

            Assert.Equal(UpdateManagerStatus.ExtractSetupFilesFailed, manager.Status);
        }
    }
}
