using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Xunit;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;
using Zennenex.Utility;

namespace Core.Tests
{
    public class PosDataModelTests
    {
        [Fact]
        public void The_embedded_model_loads_and_a_query_translates_to_SQL_without_a_server()
        {
            ConnectionUtility.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True";
            // Nothing is sent to a server. Metadata loads from the embedded model, and ToString
            // only translates the query.
            using (var context = new ZennenexDbContext(ZennenexDbContext.GetConnectionString()))
            {
                var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
                Assert.Contains(workspace.GetItems<EntityType>(DataSpace.CSpace), t => t.Name == "USERS");

                var sql = context.USERS.Where(u => u.USERS_NAME_VC == "admin").ToString();

                // Checks the table and column mapping in the generated SQL, not any data.
                Assert.Contains("[dbo].[USERS]", sql);
                Assert.Contains("[USERS_NAME_VC]", sql);
            }
        }
    }
}
