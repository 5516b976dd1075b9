using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;

namespace Online.Tests
{
    public class ChannelClientTests
    {
        static IOnlineClient Client(string name) =>
            (IOnlineClient)Activator.CreateInstance(typeof(OnlineService).Assembly.GetType("Zennenex.POS.Online.Lorviro.Services." + name), true);

        [Fact]
        public void ElefoodRejectPostsTheSignedOrderStatus()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            var rsa = new RSACryptoServiceProvider(1024);
            var context = new FakeContext();
            context.Rows<OnlineServiceHaftsetare>().Add(new OnlineServiceHaftsetare { id = 12, Url = $"http://127.0.0.1:{port}", PrivateKey = rsa.ToXmlString(true) });

            var call = Task.Run(() => Client("ElefoodClient").RejectOrder(5, 0, "", new OnlineService(context)));
            var request = http.GetContext();
            var body = new StreamReader(request.Request.InputStream).ReadToEnd();
            var reply = Encoding.UTF8.GetBytes("true");
            request.Response.OutputStream.Write(reply, 0, reply.Length);
            request.Response.Close();
            call.Wait(10000);
            http.Stop();

            var form = body.Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
            Assert.Equal("/OnlineRestuarant/setOrderIDList", request.Request.Url.AbsolutePath);
            Assert.Equal("[{\"ZennenexOrderID\":5,\"Status\":2}]", form["ordrListStatus"]);
            Assert.Equal("12", form["branchid"]);
            var signed = "<SIGN_SALT_PLACEHOLDER>" + 12 + form["timeStamp"] + "#security#" + form["timeStamp"];
            Assert.True(rsa.VerifyData(Encoding.UTF8.GetBytes(signed), CryptoConfig.MapNameToOID("SHA512"), Convert.FromBase64String(form["sign"])));
        }

        // A listener on a free local port answering every request with the given status and text; the bodies it got are kept.
        static HttpListener Serve(int status, string reply, List<string> bodies, out string url)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
            var http = new HttpListener();
            http.Prefixes.Add(url + "/");
            http.Start();
            Task.Run(() =>
            {
                while (http.IsListening)
                {
                    var request = http.GetContext();
                    lock (bodies) bodies.Add(new StreamReader(request.Request.InputStream).ReadToEnd());
                    var bytes = Encoding.UTF8.GetBytes(reply);
                    request.Response.StatusCode = status;
                    request.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    request.Response.Close();
                }
            });
            return http;
        }

        [Fact]
        public void ElefoodMenuPostKeepsAPlusInAWareName()
        {
            var bodies = new List<string>();
            var http = Serve(200, "true", bodies, out var url);
            var context = new FakeContext();
            context.Rows<OnlineServiceHaftsetare>().Add(new OnlineServiceHaftsetare { id = 12, Url = url, PrivateKey = new RSACryptoServiceProvider(1024).ToXmlString(true) });
            var pizza = new OnlineCategory { Id = 1, Name = "Pizza" };
            pizza.OnlineMenus.Add(new OnlineMenu { OnlineInterfaceId = 3, WareId = 10, Price = 50000, WARE = new WARE { WARE_NAME_VC = "Pizza + Cola", WARE_CATEGORY = new WARE_CATEGORY() } });
            context.Rows<OnlineCategory>().Add(pizza);

            Assert.True(Task.Run(() => Client("ElefoodClient").UpdateMenu(3, new OnlineService(context))).Wait(10000));
            http.Stop();

            var form = bodies[0].Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => WebUtility.UrlDecode(p[1]));
            Assert.Contains("\"Name\":\"Pizza + Cola\"", form["menuData"]);
        }

        [Fact]
        public void VmsCallWithoutTokenAnswered401ReportsTheServerError()
        {
            var vms = typeof(VMSCore.Business.MenuManager).Assembly;
            VMSCore.Helper.BaseInfo.SetCustomer("ZENNENEX");
            var urls = (IDictionary)vms.GetType("VMSCore.Helper.Constants+Application+Api").GetField("Urls", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var api = Enum.Parse(vms.GetType("VMSCore.Helper.Enumerations+Api"), "DeclineReasons");
            var http = Serve(401, "{\"status\":\"false\",\"error\":{\"code\":77,\"message\":\"denied\"}}", new List<string>(), out var url);
            urls[api] = url + "/order/decline-reasons";

            var result = VMSCore.Business.OrderManager.GetDeclineReasons();
            http.Stop();

            Assert.Equal(77, result.Code);
            Assert.Equal("denied", result.Message);
        }

        [Fact]
        public void VmsMqttConnectToAClosedBrokerPortReturnsFalse()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var client = new VMSCore.Business.MqttClient("7", "user", "pass", "mqtt", "127.0.0.1", port, "", "");
            try
            {
                Assert.False(client.Connect());
                Assert.False(client.Connected);
            }
            finally
            {
                ((System.Timers.Timer)typeof(VMSCore.Business.MqttClient).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client)).Dispose();
            }
        }
    }
}
