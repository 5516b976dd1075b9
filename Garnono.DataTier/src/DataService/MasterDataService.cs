/*
 * Lists the names of all databases on the server by querying master.sys.databases through GetData
 * and wrapping each row's first column in a Database.
 */
using System.Collections.Generic;
using Garnono.Core.Models;

namespace Garnono.DataTier.DataService
{
    public class MasterDataService : BaseDataService
    {
        public List<Database> GetDatabaseList()
        {
            var ret = GetData("master", "SELECT name from master.sys.databases", dr =>
            {
                return new Database { Name = dr[0].ToString() };
            });
            return ret;
        }
    }
}
