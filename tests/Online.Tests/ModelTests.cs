using System.Data.Entity;
using System.Linq;
using Xunit;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;

namespace Online.Tests
{
    public class ModelTests
    {
        // 081's App.config connection string: the embedded model and SQL Server at localhost (not opened here).
        const string ConnectionString = "metadata=res://*/Models.LORVIROBankAccountingModel.csdl|res://*/Models.LORVIROBankAccountingModel.ssdl|res://*/Models.LORVIROBankAccountingModel.msl;provider=System.Data.SqlClient;provider connection string=\"Data Source=localhost;Initial Catalog=LORVIROBankAccounting;Integrated Security=True;MultipleActiveResultSets=True;Connect Timeout=3\"";

        [Fact]
        public void EveryOnlineSetAndTheStoreMenuQueryTranslateToSqlOverTheEmbeddedModel()
        {
            // ToString on a set or query gives the SQL built from the embedded csdl, ssdl and msl
            // resources.
            var context = new LORVIROBankAccountingEntities(ConnectionString);
            // A set whose mapping is broken fails here, since its SQL no longer reads from a dbo
            // table.
            foreach (var set in typeof(LORVIROBankAccountingEntities).GetProperties().Where(p => p.PropertyType.Name == "DbSet`1"))
                Assert.Contains("FROM [dbo].", set.GetValue(context).ToString());

            var menu = new OnlineService(context).OnlineCategories.GetAll()
                .Include(c => c.OnlineMenus.Select(m => m.WARE.WARE_CATEGORY.WARE_CATEGORY_DESCRIPTION))
                .Include(c => c.OnlineMenus.Select(m => m.WARE.WARE_IMAGES));
            // The second Include path must reach the WARE_IMAGES table through WARE.
            Assert.Contains("[dbo].[WARE_IMAGES]", menu.ToString());
        }
    }
}
