/*
 * Initializes the SQL Server data layer and then the setting controller module; LockController
 * calls this once, after the first connection string is bound.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.SettingController.Data.SqlServer;


namespace Zennenex.POS.LicenseManager.WindowsService
{
    class ModuleInitializer
    {
        public static void Initialize()
        {
            
			new SqlServerInitializer().Initialize();
            ((IServiceInitializer)new SettingController.Business.ModuleInitializer()).Initialize();
        }
    }
}
