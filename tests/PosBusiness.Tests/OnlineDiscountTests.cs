using System.Net;
using System.Text;
using Xunit;
using Zennenex.POS.DiscountCloud;
using Zennenex.POS.SettingController.Business.Services;

namespace PosBusiness.Tests
{
    public class OnlineDiscountTests
    {
        [Fact]
        public void WebsiteDiscountSignsInAgainAfterTheServerExpiresTheToken()
        {
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            int signIns = 0;
            System.AsyncCallback serve = null;
            serve = ar =>
            {
                HttpListenerContext context;
                try { context = listener.EndGetContext(ar); listener.BeginGetContext(serve, null); }
                catch (System.Exception) { return; }
                string body;
                if (context.Request.Url.AbsolutePath == "/api/Auth/GetToken")
                {
                    signIns++;
                    body = "{\"Access_Token\":\"t" + signIns + "\"}";
                }
                else if (context.Request.Headers["Authorization"] == "Bearer t2")
                    body = "{\"IsSuccess\":true,\"Data\":{\"DiscountAmount\":5000}}";
                else
                {
                    context.Response.StatusCode = 401;
                    body = "{\"IsSuccess\":false,\"Message\":\"expired\"}";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            };
            listener.BeginGetContext(serve, null);
            try
            {
                CurrentSettings._onlineDiscountBranchGuid = address;
                CurrentSettings._onlineDiscountUserName = "branch";
                CurrentSettings._onlineDiscountPassword = "secret";
                string error;
                int credit;

                Assert.False(ZennenexWebsiteDiscountWrapper.GetCredit("09120000000", 1, 1, "OFF", 100000, out error, out credit));
                Assert.True(ZennenexWebsiteDiscountWrapper.GetCredit("09120000000", 1, 1, "OFF", 100000, out error, out credit), error);
                Assert.Equal(5000, credit);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void DispatchMissionRejectedByTheServiceThrows()
        {
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            listener.BeginGetContext(ar =>
            {
                var context = listener.EndGetContext(ar);
                context.Response.StatusCode = 500;
                context.Response.Close();
            }, null);
            try
            {
                var api = new Zennenex.Infrastructure.Helpers.LogiicoApiHelper { CreateMissionAddress = address + "api/Mission/UpdateMissions" };
                Assert.Throws<WebException>(() => api.CreateMission(new System.Collections.Generic.List<Zennenex.POS.Model.Sales.EntityModels.Facture>(), "Ali", "0912", 3));
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
