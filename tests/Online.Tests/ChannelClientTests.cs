using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
    }
}
