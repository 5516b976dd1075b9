/*
 * Entity Framework implementation of the settings repository that passes both scalar lookups on to
 * SettingControllerContext.
 */
using System.Data.Entity;
using System.Linq.Expressions;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.SettingController.Data.Shared;
using Zennenex.POS.Model.SettingController.EntityModels;

namespace Zennenex.POS.SettingController.Data.SqlServer
{
    internal class SettingRepository : GenericEntityRepository<Setting, SettingControllerContext>, ISettingRepository
    {


		public int GetActiveFinancialYearId()
        {
            // The context obtained from Context is disposed as soon as the lookup returns.
            using (var context = Context)
            {
                return context.GetActiveFinancialYearId();
            }
        }
        
        public string GetDatabaseVersion()
        {
            using (var context = Context)
            {
                return context.GetDatabaseVersion();
            }
        }	
    }
}
