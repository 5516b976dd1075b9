using System;
using System.IO;
using System.Threading;
using Zennenex.POS.UpdateManager.Business.CustomFiles;
using Zennenex.POS.UpdateManager.Business.FileDownload;
using Zennenex.POS.UpdateManager;
using Xunit;

namespace UpdateManager.Tests
{
    public class DownloadTests
    {
        /// <summary>Starts the stub update server on a free local port, serving the folder.</summary>
        static UpdateServer.UpdateServer Serve(string served, out string address)
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            address = "http://localhost:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var server = new UpdateServer.UpdateServer(served, address + "/");
            server.Start();
            return server;
        }

        [Fact]
        public void UpdateIsFoundAndDownloadedFromTheUpdateServerAndACancelStopsIt()
        {
            string served = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(served, "setup"));
            File.WriteAllText(Path.Combine(served, "setup", "Script.sql"), "select 1");
            File.WriteAllBytes(Path.Combine(served, "setup", "Setup.zip"), new byte[200 * 1024 * 1024]);
            string address;
            var server = Serve(served, out address);
            try
            {
                string target = Path.Combine(served, "download");
                var manager = new DownloadManager();
                manager.SetFiles(new[] { new DownloadFileInfo(address + "/setup/Script.sql", target, "Script.sql", UpdateFileType.Script) });
                manager.Start();
                for (int i = 0; i < 100 && manager.Status != DownloadManagerStatus.Finished; i++) Thread.Sleep(50);
                Assert.Equal("select 1", File.ReadAllText(Path.Combine(target, "Script.sql")));

                File.WriteAllText(Path.Combine(served, "CheckForUpdate.json"), "{\"UpdateStatus\":1,\"AvailableVersions\":[{\"Version\":\"2.0\",\"VersionNumber\":2,\"SetupFileUrl\":\"" + address + "/setup/Setup.zip\"}]}");
                Zennenex.POS.UpdateManager.Consts.UpdateServerBaseAddress = address;
                var update = new Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.ZennenexUpdateServerProxy()
                    .CheckForUpdate(new Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO.CheckForUpdateInput());
                Assert.Equal(2, update.LatestVersion.VersionNumber);

                var big = new DownloadManager();
                big.SetFiles(new[] { new DownloadFileInfo(address + "/setup/Setup.zip", target, "Setup.zip", UpdateFileType.SetupFile) });
                big.Start();
                big.Cancel();
                Thread.Sleep(500);
                Assert.Equal(DownloadManagerStatus.Canceled, big.Status);
                Assert.False(File.Exists(Path.Combine(target, "Setup.zip")));
            }
            finally
            {
                server.Stop();
                Directory.Delete(served, true);
            }
        }
        [Fact]
        public void StartAfterACancelDownloadsTheCanceledFileAgain()
        {
            string served = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(served, "setup"));
            File.WriteAllBytes(Path.Combine(served, "setup", "Setup.zip"), new byte[50 * 1024 * 1024]);
            string address;
            var server = Serve(served, out address);
            try
            {
                string target = Path.Combine(served, "download");
                var manager = new DownloadManager();
                manager.SetFiles(new[] { new DownloadFileInfo(address + "/setup/Setup.zip", target, "Setup.zip", UpdateFileType.SetupFile) });
                manager.Start();
                manager.Cancel();
                Thread.Sleep(500);
                Assert.Equal(DownloadStatus.Canceled, manager.DownloadableFiles[0].Status);

                manager.Start();
                for (int i = 0; i < 400 && manager.Status == DownloadManagerStatus.InProgress; i++) Thread.Sleep(50);
                Assert.Equal(DownloadManagerStatus.Finished, manager.Status);
                Assert.Equal(50 * 1024 * 1024, new FileInfo(Path.Combine(target, "Setup.zip")).Length);
            }
            finally
            {
                server.Stop();
                Directory.Delete(served, true);
            }
        }

        [Fact]
        public void AFileMissingOnTheServerFailsOnlyAfterItsRetriesAndWithTheirError()
        {
            string served = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(served);
            string address;
            var server = Serve(served, out address);
            try
            {
                var manager = new DownloadManager();
                bool failed = false;
                UpdateManagerException error = null;
                manager.StatusChanged += (s, e) => { if (manager.Status == DownloadManagerStatus.Failed && !failed) { error = manager.Exception; failed = true; } };
                manager.SetFiles(new[] { new DownloadFileInfo(address + "/setup/Script.sql", Path.Combine(served, "download"), "Script.sql", UpdateFileType.Script) });
                manager.Start();
                for (int i = 0; i < 200 && !failed; i++) Thread.Sleep(50);

                Assert.True(failed);
                Assert.NotNull(error);
            }
            finally
            {
                server.Stop();
                Directory.Delete(served, true);
            }
        }

        [Fact]
        public void TheUpdateCheckSendsTheConnectionStringWithoutItsPassword()
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            string address = "http://localhost:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            try
            {
                Consts.UpdateServerBaseAddress = address;
                Settings.MainAssemblyPath = typeof(Consts).Assembly.Location;
                Settings.ConnectionString = "Data Source=db.example;Initial Catalog=LORVIROBank;User ID=pos;Password=Kitchen42";
                Consts.UpdateManagerLogFilePath = Path.Combine(Path.GetTempPath(), "UpgradeManagerLog.txt");   // read when the manager is first made
                var manager = Zennenex.POS.UpdateManager.Business.ZennenexUpdateManager.Instance;
                manager.Status = UpdateManagerStatus.Initialized;
                manager.CheckForUpdate();
                var context = listener.GetContext();
                string sent = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.Close();
                for (int i = 0; i < 100 && manager.Status == UpdateManagerStatus.CheckingForUpdate; i++) Thread.Sleep(50);

                Assert.Contains("LORVIROBank", sent);
                Assert.DoesNotContain("Kitchen42", sent);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void AMissingTemplateFailsTheCustomFileUploadWithAnError()
        {
            var manager = new CustomFileManager(new Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model.ApplicationVersionInfo { Version = "2.0" });
            manager.SetFiles(new[] { new CustomFile { FileType = Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model.CustomFileTypes.CustomOrder, SourceFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "CustomOrder.rpt") } });
            manager.Start();

            Assert.Equal(CustomFileManagerStatus.Failed, manager.Status);
            Assert.NotNull(manager.Exception);
        }
    }
}
