/*
 * Repository for FacturePreviousVersion entities with two extra operations. One removes the
 * containers of a stored version through a SalesContext method. The other snapshots an invoice's
 * current state by running a stored procedure directly. Both use a context that is disposed when
 * the call ends.
 */
using System.Data.SqlClient;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class FacturePreviousVersionRepository : GenericEntityRepository<FacturePreviousVersion, SalesContext>, IFacturePreviousVersionRepository
    {
        public void DeleteFactureContainers(int facturePreviousVersionId)
        {
            using (var context = Context)
            {
                context.DeleteFacturePreviousVersionContainers(facturePreviousVersionId);
            }
        }
        public void Add(int factureId, int currentUserId,bool removeAllFromCurrent)
        {
            using (var context = Context)
            {
                // The three named parameters follow the procedure's argument order in the SQL
                // text. ExecuteSqlCommand runs at once without SaveChanges, and its affected-row
                // count is discarded.
                context.Database.ExecuteSqlCommand("exec dbo.SAVE_CURRENT_VERSION_OF_FACTURE @FACTURE_ID, @CURRENT_USER_ID, @removeAllFromCurrent", new SqlParameter("@FACTURE_ID", factureId), new SqlParameter("@CURRENT_USER_ID", currentUserId), new SqlParameter("@removeAllFromCurrent", removeAllFromCurrent));
            }
        }
    }
}
