using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using AxTINYLib;
using Xunit;
using Zennenex.LicenseManager.Server.Business;
using Zennenex.LicenseManager.Server.Service;
using Zennenex.LicenseManager.Server.Utility;
using Zennenex.POS.LicenseManager.UserInterface.Forms;
using Client = Zennenex.LicenseManager.Client.Business.LicenseController;

namespace Licence.Tests
{
    // One class: the server's controllers are singletons, so these tests run one after another.
    public class LicenceTests
    {
        /// <summary>
        /// Type.GetType returns null when the assembly cannot be loaded, and every test using
        /// LockController then fails on the null.
        /// </summary>
        static readonly Type LockController = Type.GetType("Zennenex.POS.LicenseManager.WindowsService.LockController, Zennenex.POS.LicenseManager.WindowsService");

        static object call(object target, Type type, string name, params object[] args)
        {
            // GetMethod needs the name to be unique among non-public methods of the type. Pass
            // null as target for static ones.
            return type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void LockCheck_NoLockPresent_SetsLockNotFound()
        {
            LockController.GetField("_tiny", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new AxTiny());
            // A literal loopback address and a host name must both end in the same status.
            foreach (var lockAddress in new[] { "127.0.0.1", "localhost" })
            {
                LockController.GetField("_lockIpAddress", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, lockAddress);

                Assert.False((bool)call(null, LockController, "checkTinyLock"));
                // After a failed lock check the controller reports 109 and refuses registration
                // keys and client checks below.
                Assert.Equal(109, LicenseController.Instance.GetStatus().StatusCode);
            }
            Assert.True(LicenseController.Instance.GetRegistrationKey().HasError);
            Assert.True(LicenseController.Instance.IsClientValid("feature", "device").HasError);
        }

        [Fact]
        public void ActivationKey_MalformedOrOtherDevice_IsRefused()
        {
            var manager = ActivationKeyManager.Instance;
            manager.Init("10203040", "AB1234", "DEV1A2B3");
            // Encrypted from values other than those given to Init, so it must not match this
            // device.
            string otherDeviceKey = DesCipher.Encrypt("telbebex-test-telbebex", "1020" + "ZZ99");

            Assert.False(manager.SetActivationKey("not an activation key"));
            Assert.False(manager.SetActivationKey(otherDeviceKey));
            Assert.False(manager.IsActivationKeyValid());
            // Refused keys must leave no key file in the working directory.
            Assert.False(File.Exists("ak.dat"));
        }

        [Fact]
        public void FeatureClients_AreCountedUpToTheMaximum()
        {
            var controller = new FeatureClientController("ترمینال_وب", 2);

            Assert.True(controller.IsClientValid("a"));
            Assert.True(controller.IsClientValid("b"));
            // With a maximum of 2, a third distinct client is refused.
            Assert.False(controller.IsClientValid("c"));
            // A client already counted stays valid after the maximum is reached.
            Assert.True(controller.IsClientValid("a"));
        }

        [Fact]
        public void ActivationForm_OverLocalService_ShowsRefusalAndKeepsStatus()
        {
            // Port 0 lets the system pick a free port. The listener is stopped so the service host
            // can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var host = new ServiceHost(new LicenseManagerService());
            host.AddServiceEndpoint(typeof(ILicenseManagerService), new BasicHttpBinding(), "http://" + address + "/LicenseManagerService");
            host.Open();
            Client.Instance.Initialize(address);
            // Read before the form acts, so the checks below show a failed activation leaves the
            // status unchanged.
            var status = LicenseController.Instance.GetStatus();

            var form = new frmActivationCode();
            // Service and form share this thread here: the form's context would hold the service's fault reply.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            call(form, typeof(frmActivationCode), "refreshData");
            Func<string, string> text = name => ((Control)typeof(frmActivationCode).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
            Assert.Contains(status.StatusCode + " - " + status.StatusText, text("lblStatus"));
            Assert.Equal("", text("txtRegistrationKey"));

            ((TextBox)typeof(frmActivationCode).GetField("txtActivationCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = "1234-5678";
            call(form, typeof(frmActivationCode), "btnActivate_Click", null, EventArgs.Empty);
            // Any non-blank message counts as the refusal being shown.
            Assert.NotEqual("", text("lblMessage").Trim());
            Assert.Contains(status.StatusCode + " - ", text("lblStatus"));

            var clientValid = Client.Instance.IsClientValidForFeature("ترمینال_وب", "device-1");
            Assert.True(clientValid.HasError);
            // Over the service, a feature check must fail with the same status code the server
            // holds.
            Assert.Equal(status.StatusCode, clientValid.StatusCode);
            host.Close();
        }
    }
}
