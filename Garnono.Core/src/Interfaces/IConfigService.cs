/*
 * Settings keyed by SettingItemKind with generic typed reads and writes, plus the current branch
 * and fiscal period.
 */
using Garnono.Core.Models;

namespace Garnono.Core.Interfaces
{
    public interface IConfigService
    {
        string LoadGlobalSettings();

        void SaveAllSettings();

        T GetSettingValue<T>(Enums.SettingItemKind kind);
        
        void SetSettingValue<T>(Enums.SettingItemKind kind, T value);

        int FindMatchingIndex(EntityBase[] entities, Enums.SettingItemKind kind);

        void UpdateEntity(EntityBase entity, Enums.SettingItemKind kind);

        /// <summary>
        /// Like UpdateEntity, but accepts any object instead of an EntityBase.
        /// </summary>
        void Update(object item, Enums.SettingItemKind kind);

        void SwitchBranch(Branch branch);

        Branch GetCurrentBranch();

        /// <summary>
        /// Returns nothing; loaded branches reach callers only through GetBranches.
        /// </summary>
        void LoadBranches();

        Branch[] GetBranches();

        FiscalPeriod FiscalPeriod { get; set; }
    }
}
