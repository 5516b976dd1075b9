using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using Ninject;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.Model.UXLog.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.UXLog.Client.Business;
using Zennenex.Utility;
using Xunit;

namespace Reporting.Tests
{
    public class UsageRecordTests
    {
        /// <summary>
        /// Name and namespace must match what the client sends, or WCF will not dispatch the call
        /// to this stub.
        /// </summary>
        [ServiceContract(Name = "IUXLogService", Namespace = "http://tempuri.org/")]
        public interface IUXLogServer
        {
            [OperationContract]
            void SaveUsageRecord(UsageRecord entity);
        }

        /// <summary>
        /// ServiceHost built from an object instance requires a single instance. That is what lets
        /// the test read Received from the same object afterwards.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class UXLogServer : IUXLogServer
        {
            public UsageRecord Received;
            public void SaveUsageRecord(UsageRecord entity) { Received = entity; }
        }

        /// <summary>
        /// Only GlobalSettings feeds the record; the other members are null here.
        /// </summary>
        class InstalledSettings : ISettingControllerService
        {
            public GlobalSetting GlobalSettings { get; } = new GlobalSetting { CustomerName = "Cafe Nour", CustomerId = "C-17", DatabaseVersion = "3.2" };
            public LocalSetting LocalSettings => null;
            public CurrentSessionInfo CurrentSession => null;
            public void ReloadSettings() { }
            public void SetLocalConfigurationPath(string applicationExecutablePath) { }
        }

        [Fact]
        public void Send_PutsCustomerSettingsAndDeviceDetailsInTheRecord()
        {
            // The public-IP lookup is pointed at a local file through a file URI, so it returns
            // the fixed address.
            var publicIp = Path.GetTempFileName();
            File.WriteAllText(publicIp, "203.0.113.7");
            NetworkUtility.PublicIPAddressServiceUrl = new Uri(publicIp).AbsoluteUri;
            DIContainer.Current.Kernel.Rebind<ISettingControllerService>().ToConstant(new InstalledSettings());
            // The host below serves /UXLog/UXLogService on localhost port 9000. The record is
            // expected to arrive there.
            Zennenex.POS.UXLog.Client.Business.Settings.ServerIPAddress = IPAddress.Loopback;

            var server = new UXLogServer();
            using (var host = new ServiceHost(server, new Uri("http://localhost:9000/UXLog/UXLogService")))
            {
                host.AddServiceEndpoint(typeof(IUXLogServer), new BasicHttpBinding(), "");
                host.Open();
                // Send runs while the host is open. Received is read only after the host is
                // closed.
                new UsageRecordController().Send();
            }

            var record = server.Received;
            Assert.Equal("Cafe Nour", record.CustomerName);
            Assert.Equal("C-17", record.CustomerId);
            Assert.Equal("3.2", record.DatabaseVersion);
            Assert.Equal("203.0.113.7", record.DeviceNetworkPublicIPAddress);
            Assert.Equal(Dns.GetHostName(), record.StationHostName);
            // The station fields come from this machine, not from settings.
            Assert.Equal(NetworkUtility.LocalIPAddress(), record.DeviceNetworkLocalIPAddress);
        }
    }
}
