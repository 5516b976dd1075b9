/*
 * Defines the settings data contract: generic entity access for Setting plus two single-value
 * lookups.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.SettingController.EntityModels;

namespace Zennenex.POS.SettingController.Data.Shared
{
    public interface  ISettingRepository : IEntityRepository<Setting>
    {

        int GetActiveFinancialYearId();
        string GetDatabaseVersion();
    }
}
