using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;
using Zennenex.POS.Online.UI.Forms;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Services;

namespace Online.Tests
{
    public class OnlineJobTests
    {
        // The start the program makes before the online screens: settings, security and delivery services, a logged-in user.
        static OnlineJobTests()
        {
            var provider = new ConnectionStringProvider();
            // The connection string is bound before the initializers below, which resolve it from
            // the container.
            provider.SetConnectionString("Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True");
            // Rebind replaces any earlier binding in the shared container for the rest of the run.
            DIContainer.Current.Kernel.Rebind<IConnectionStringProvider>().ToConstant(provider);
            new Zennenex.POS.Security.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Security.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.SettingController.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Delivery.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Delivery.Business.ModuleInitializer().Initialize();
            // A one-column table holding USERS_ID is what SetUserData gets here, giving a current
            // user with id 1.
            var users = new DataTable();
            users.Columns.Add("USERS_ID", typeof(int));
            CurrentSettings.CurrentUser = new UserClass();
            CurrentSettings.CurrentUser.SetUserData(users.Rows.Add(1));
        }

        // Answers each request on a free 127.0.0.1 port with the given bodies, in turn.
        static (string Url, Task<List<HttpListenerRequest>> Requests) Listen(params string[] replies)
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}";
            tcp.Stop();
            var http = new HttpListener();
            http.Prefixes.Add(url + "/");
            http.Start();
            // Replies go out in the order given, one per request. The task completes only after
            // the last reply. If fewer requests arrive, the task never completes and the caller's
            // Wait fails after its timeout.
            return (url, Task.Run(() =>
            {
                var seen = new List<HttpListenerRequest>();
                foreach (var reply in replies)
                {
                    var context = http.GetContext();
                    // Only Url, QueryString and Headers of the kept requests are read after their
                    // responses are closed.
                    seen.Add(context.Request);
                    var bytes = Encoding.UTF8.GetBytes(reply);
                    // The length is set before writing, so the response is not sent chunked.
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                http.Stop();
                return seen;
            }));
        }

        [Fact]
        public void ServiceChargeIsAddedToEachLineBeforeTheDiscount()
        {
            var lines = new List<OnlineOrderDetail> { new OnlineOrderDetail { Price = 20000, Quantity = 2 } };

            // 40000 with 10% service charge is 44000, and 20% of that is the discount.
            Assert.Equal(8800, new VelrabexClient().CalculateDiscountPrice(lines, 10, 20));
        }

        [Fact]
        public void GatewaySendsReadyOfAnElefoodInvoiceToElefood()
        {
            var server = Listen("true");
            var context = new FakeContext();
            context.Rows<OnlineServiceHaftsetare>().Add(new OnlineServiceHaftsetare { id = 12, Url = server.Url, PrivateKey = new System.Security.Cryptography.RSACryptoServiceProvider(1024).ToXmlString(true) });
            // The gateway is handed invoice 77, not order 5, so it must find the order through
            // FactureId.
            context.Rows<OnlineOrder>().Add(new OnlineOrder { Id = 5, FactureId = 77, OnlineInterface = new OnlineInterface { InterfaceType = 3 } });

            OnlineGateway.Instance.OrderIsReady(77, new OnlineService(context));

            // The test waits on the listener's task, not on OrderIsReady, for the request to
            // arrive.
            Assert.True(server.Requests.Wait(10000));
            var request = server.Requests.Result[0];
            Assert.Equal("/OnlineRestuarant/setOrderIDList", request.Url.AbsolutePath);
        }

        [Fact]
        public void OnlineStoreRejectLogsInAndSendsTheCause()
        {
            // The first reply is the token and the second is the reject result. A third request
            // would get no answer.
            var server = Listen("{\"access_token\":\"T1\"}", "{\"IsSuccess\":true}");
            var context = new FakeContext();
            context.Rows<OnlineInterface>().Add(new OnlineInterface { InterfaceType = 3, IsActive = true, OnlineStatus = 1, Username = "store", Password = "pw", WebsiteAddress = server.Url + "/" });
            context.Rows<OnlineOrder>().Add(new OnlineOrder { Id = 5, ForeignId = 900 });
            context.Rows<OnlineCauseOfReject>().Add(new OnlineCauseOfReject { Id = 2, Cause = "closed" });
            var client = new ZennenexOnlineStoreClient();
            var onlineService = new OnlineService(context);

            client.StartConnection(onlineService);
            client.RejectOrder(5, 2, "sorry", onlineService);

            Assert.True(server.Requests.Wait(10000));
            var requests = server.Requests.Result;
            Assert.Equal("/api/Auth/GetToken", requests[0].Url.AbsolutePath);
            Assert.Equal("/api/App/RejectOrder", requests[1].Url.AbsolutePath);
            Assert.Equal("900", requests[1].QueryString["id"]);
            // The comment sent is the free text, a space, then the cause text of reject id 2:
            // "sorry" + " " + "closed".
            Assert.Equal("sorry closed", requests[1].QueryString["comment"]);
            // The token from the GetToken reply is sent as a bearer header on the reject.
            Assert.Equal("Bearer T1", requests[1].Headers["Authorization"]);
        }
   
        [Fact]
        public void TelrotecDialogAcceptsADeliveryPriceWithinTheMargin()
        {
            var order = new OnlineOrder();
            // A price of 20000 with a limit of 5000 allows up to 25000. The test enters exactly
            // that edge.
            order.OnlineOrdersVelrabexs.Add(new OnlineOrdersVelrabex { DeliveryPrice = 20000, DeliveryDeltaLimit = 5000, ExpeditionType = "Delivery", PreparationTime = 15, DeliveryTime = 30 });
            var dialog = new TelrotecInvoiceInfo(order);
            // OnLoad is called directly because the form is never shown. It fills the fields from
            // the order.
            Raise(dialog, "OnLoad");
            ((System.Windows.Forms.Control)Field(dialog, "txtDeliverPrice")).Text = "25000";

            Raise(Field(dialog, "btnAccept"), "OnClick");

            Assert.Equal(System.Windows.Forms.DialogResult.OK, dialog.DialogResult);
            Assert.Equal(25000, dialog.DeliverPrice);
            Assert.Equal(0, dialog.PreparationTime);
            Assert.Equal(30, dialog.DeliverTime);
        }

        /// <summary>
        /// A private designer field is read by name. A renamed field makes GetField return null and
        /// the test throw.
        /// </summary>
        static object Field(object o, string name) =>
            o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// The protected event method is invoked by reflection, as a click or load would do.
        /// </summary>
        static void Raise(object control, string method) =>
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }
}
