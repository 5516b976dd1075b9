using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text;
using Zennenex.CustomerClub.WinService;
using Zennenex.CustomerClub.WinService.DAL;
using Zennenex.CustomerClub.WinService.DTO;
using Xunit;

namespace CustomerClub.Tests
{
    public class CustomerClubTests
    {
        [Fact]
        public void ProductRowsAreSentGroupedByCategory()
        {
            var rows = new List<ProductAndCategorySyncDto>
            {
                new ProductAndCategorySyncDto { ProductID = 1, ProductName = "Pizza", ProductCategoryId = 10, ProductCategoryName = "Food", ProductCategoryRowRevision = new byte[] { 7 } },
                new ProductAndCategorySyncDto { ProductID = 2, ProductName = "Pasta", ProductCategoryId = 10, ProductCategoryName = "Food" },
                new ProductAndCategorySyncDto { ProductID = 3, ProductName = "Tea", ProductCategoryId = 20, ProductCategoryName = "Drinks" }
            };
            // The private static converter is reached by reflection. Renaming it makes GetMethod
            // return null at run time.
            var categories = (List<ProductCategorySyncDto>)typeof(InvoiceService)
                .GetMethod("ConvertToProductCategoryDto", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { rows });

            // Rows are grouped by ProductCategoryId, in order of first appearance.
            Assert.Equal(2, categories.Count);
            // The row version comes from the group's first row. The second Food row carries none.
            Assert.Equal(new byte[] { 7 }, categories[0].RowVersion);
            // Products keep their input order within a category.
            Assert.Equal(new[] { "Pizza", "Pasta" }, categories[0].ProductDtos.ConvertAll(p => p.Name));
            Assert.Equal(3, categories[1].ProductDtos[0].Id);
        }

        [Fact]
        public void LoginRefusedWithErrorcode1StretchesTheSyncCycle()
        {
            // Binding port 0 makes the OS pick a free port. It is released right away for
            // HttpListener, so another process could take it in between.
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            listener.BeginGetContext(ar =>
            {
                var context = listener.EndGetContext(ar);
                // A 401 whose message starts with errorcode1 is the case under test.
                byte[] body = Encoding.UTF8.GetBytes("{\"IsSuccessfull\":false,\"ErrorMessage\":\"errorcode1: customer is not active\"}");
                context.Response.StatusCode = 401;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }, null);
            try
            {
                var service = new ZennenexCustomerClub();
                var type = typeof(ZennenexCustomerClub);
                // The private _uri is redirected to the local listener.
                type.GetField("_uri", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, address);
                var token = type.GetMethod("FetchNewToken", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);

                Assert.Equal("", token);
                // The refused login must give an empty token and set _controlTime to 2000.
                Assert.Equal(2000, type.GetField("_controlTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service));
            }
            finally
            {
                // Runs even when an assertion fails, so the port is never left held.
                listener.Close();
            }
        }
    }
}
