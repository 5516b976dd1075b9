using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public partial class SalesContext : BaseDbContext
    {
        
    }
}
