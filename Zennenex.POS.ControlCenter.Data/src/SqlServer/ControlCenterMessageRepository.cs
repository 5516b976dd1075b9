/*
 * SQL Server repository for messages. It adds DeleteControlCenterMessage, which hands the call to
 * the context's stored-procedure delete.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Data.SqlServer
{
    public class ControlCenterMessageRepository
        : GenericEntityRepository<ControlCenterMessage, ControlCenterContext>,
        IControlCenterMessageRepository
    {
        public void DeleteControlCenterMessage()
        {
            // The using block disposes the context taken from Context once the delete returns.
            using (ControlCenterContext context = this.Context)
            {
                context.DeleteControlCenterMessage();
            }
        }
    }
}
