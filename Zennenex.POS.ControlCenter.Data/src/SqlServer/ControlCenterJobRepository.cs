/*
 * SQL Server repository for jobs. It adds GetCustumerClubMessageIds, which hands the call to the
 * context method that runs the stored procedure.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
namespace Zennenex.POS.ControlCenter.Data.SqlServer
{
    public class ControlCenterJobRepository
        : GenericEntityRepository<ControlCenterJob, ControlCenterContext>,
        IControlCenterJobRepository
    {
        public int GetCustumerClubMessageIds()
        {
            // The using block disposes the context taken from Context as soon as the call returns.
            using (ControlCenterContext context = this.Context)
            {
                return context.GetCustumerClubMessageIds();
            }
        }
    }
}
