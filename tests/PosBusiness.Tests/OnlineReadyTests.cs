using System.Collections.Generic;
using System.Reflection;
using Handheld.Tests;
using Xunit;
using Zennenex.POS.Online.Lorviro.Services;
using Zennenex.POS.SettingController.Business.Services;
using Online = Zennenex.POS.BusinessLogic.Console.Online.Online;

namespace PosBusiness.Tests
{
    /// <summary>062's online page business over 083's gateway, whose platforms are answered in memory.</summary>
    [Collection("container")]
    public class OnlineReadyTests
    {
        [Fact]
        public void ReadyHandsTheAcceptedOrdersInvoiceToThePlatformsGateway()
        {
            // The online tables are SQL Server's (the gateway looks the order up there).
            CurrentSettings.OnlineConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True";
            var ready = new List<object>();
            var gateway = typeof(OnlineGateway).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            gateway.SetValue(null, new Fake<IOnlineClient>().On("OrderIsReady", a => { ready.Add(a[0]); return null; }).Object);
            try
            {
                Online.OrderIsReady(77);
            }
            finally
            {
                gateway.SetValue(null, null);
            }

            Assert.Equal(new object[] { 77 }, ready);
        }
    }
}
