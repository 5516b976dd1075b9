/*
 * Table repository that adds the token operations by passing them to the matching SaloonContext
 * stored-procedure methods.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Data.Shared;
using System;

namespace Zennenex.POS.Saloon.Data.SqlServer
{
    public class TableRepository : GenericEntityRepository<Table, SaloonContext>, ITableRepository
    {
        public Guid ChangeTableToken(int tableID)
        {
            // The using block disposes the context obtained from Context as soon as the procedure
            // result returns.
            using (SaloonContext db = Context)
            {
                return db.ChangeTableToken(tableID);
            }
        }

        public Guid? GetTableToken(int tableID)
        {
            using (SaloonContext db = Context)
            {
                return db.GetTableToken(tableID);
            }
        }
    }
}
