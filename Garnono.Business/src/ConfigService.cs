/*
 * Holds application settings at two levels, a global collection and a per-branch collection, and
 * decides for each setting kind which level a read or write uses. The constructor loads the global
 * settings. LoadBranches fills the branch list, and SwitchBranch chooses the branch whose
 * BranchSettings serve branch-level kinds. Reads, writes and SaveAllSettings are routed by
 * IsUsingSharedSettings and the kind's CanBeSavedInBranch flag. FindMatchingIndex, UpdateEntity
 * and Update convert between selected entities or raw values and the ids or names that are stored.
 */
using System;
using System.Linq;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.Common;
using EntityBase = Garnono.Core.Models.EntityBase;
using Garnono.DataTier.DataService.Zennenex;

namespace Garnono.Business
{
    /// <summary>
    /// یک سرویس کنترلی که وظیفه ذخیره سازی اطلاعات مربوط به کنفیگ برنامه را بر عهده میگیرد 
    /// </summary>
    public class ConfigService : IConfigService
    {
        /// <summary>
        /// Set by GarnonoSyncProxy.FiscalPeriodChanged. GarnonoService passes it to every lookup,
        /// so those lookups are scoped to this period.
        /// </summary>
        public FiscalPeriod FiscalPeriod { get; set; }

        #region BranchSpecific

        /// <summary>
        /// LoadGlobalSettings fills this field and SaveAllSettings writes it, while the get and set
        /// paths use SettingItemCollection.GlobalSettings directly.
        /// </summary>
        private readonly SettingItemCollection globalSettings;
        /// <summary>
        /// Starts at 0, so GetCurrentBranch finds no branch until SwitchBranch runs, unless some
        /// branch has Id 0.
        /// </summary>
        private int _currentBranchId;

        #endregion

        /// <summary>
        /// Null until LoadBranches runs, so GetBranches returns null before that.
        /// </summary>
        private Branch[] _branches;

        #region ctor

        /// <summary>
        /// سازنده کلاس 
        /// یک روال برای خواندن تنظیات از پایگاه داده فراخوان میکند 
        /// </summary>
        public ConfigService()
        {
            globalSettings = SettingItemCollection.GlobalSettings;
            // If reading fails here, the AppException escapes from the constructor.
            LoadGlobalSettings();
        }

        #endregion

        #region methods

        public Branch[] GetBranches()
        {
            return _branches;
        }

        public void LoadBranches()
        {
            // Replaces the whole list but keeps the current branch id, which is then looked up in
            // the new list.
            _branches = new BranchDataService().GetBranches().ToArray();
        }

        public Branch GetCurrentBranch()
        {
            // Returns null when branches were never loaded, the list is empty, or no branch has
            // the current id.
            if (_branches == null || !_branches.Any()) return null;
            return _branches.FirstOrDefault(x => x.Id == _currentBranchId);
        }

        public void SwitchBranch(Branch branch)
        {
            // A null branch leaves the current branch unchanged, and the id is not checked against
            // the loaded list.
            if (branch != null)
                _currentBranchId = branch.Id;
        }

        public string LoadGlobalSettings()
        {
            var message = string.Empty;
            try
            {
                SettingDataService.ReadGlobalSettings(globalSettings);
            }
            catch (Exception ex)
            {
                // Any read failure is wrapped here, and on success the method returns an empty
                // string.
                throw new AppException(ex, new[] {"خطا در خواندن تنظیمات یکپارچه"});
            }
            return message;
        }

        public void SaveAllSettings()
        {
            try
            {
                // The global collection is always written. Outside shared mode the current
                // branch's settings are written too, and that branch can be null.
                SettingDataService.WriteGlobalSettings(globalSettings);
                if (!IsUsingSharedSettings())
                    SettingDataService.WriteBranchSettings(GetCurrentBranch());
            }
            catch (Exception ex)
            {
                throw new AppException(ex, new[] {"خطا در ذخیره تنظیمات پیوست"});
            }
        }

        public T GetSettingValue<T>(SettingItemKind kind)
        {
            // Kinds that cannot be stored per branch, and every kind while shared mode is on, are
            // read from the global collection. For example, with UseSharedSettings true, a
            // branch-capable kind such as StockRoom is still read globally.
            if (!kind.CanBeSavedInBranch() || IsUsingSharedSettings())
                return SettingItemCollection.GlobalSettings[kind] != null
                    ? (T) SettingItemCollection.GlobalSettings[kind]
                    : default(T);

            // In branch mode with no current branch, the result is default(T), which is 0 for int.
            if (GetCurrentBranch() == null)
                return default(T);
            var value = GetCurrentBranch().BranchSettings[kind];
            // The cast unboxes, so T must match the stored type exactly; reading a stored int as
            // long throws InvalidCastException.
            return value == DBNull.Value || value == null ? default(T) : (T) value;
        }

        public void SetSettingValue<T>(SettingItemKind kind, T value)
        {
            // Null values are ignored, so this method cannot clear a setting.
            if (value == null) return;
            // Uses the same routing as GetSettingValue, and in branch mode with no current branch
            // the value is dropped.
            if (!kind.CanBeSavedInBranch() || IsUsingSharedSettings())
                SettingItemCollection.GlobalSettings[kind] = value;
            else if (GetCurrentBranch() != null)
                GetCurrentBranch().BranchSettings[kind] = value;
        }

        public bool IsUsingSharedSettings()
        {
            var value = SettingItemCollection.GlobalSettings[SettingItemKind.UseSharedSettings];
            return value != null && (bool) value;
        }

        public int FindMatchingIndex(EntityBase[] entities, SettingItemKind kind)
        {
            // Returns -1 for null or empty input and also when nothing matches.
            if (entities == null || !entities.Any()) return -1;
            switch (kind)
            {
                case SettingItemKind.UseSharedSettings:
                case SettingItemKind.UseAccumulatedFactures:
                case SettingItemKind.RevenuePercentage:
                    throw new NotSupportedException($"cannot use this method to match index of {kind}");

                case SettingItemKind.GarnonoDbName:
                    // The database setting is stored as a name, so it is matched by Name, while
                    // every other kind is matched by Id.
                    var value = GetSettingValue<string>(kind);
                    for (var i = 0; i < entities.Length; i++)
                        if (entities[i].Name == value) return i;

                    break;

                default:
                    // For example, a stored id of 5 with entity ids [3, 5] gives index 1. An unset
                    // setting reads as 0.
                    var id = GetSettingValue<int>(kind);
                    for (var i = 0; i < entities.Length; i++)
                        if (entities[i].Id == id) return i;

                    break;
            }
            return -1;
        }

        /// <summary>
        /// For the kinds that reach SetSettingValue, entity must not be null. Its Name or Id is
        /// stored, split the same way as in FindMatchingIndex.
        /// </summary>
        public void UpdateEntity(EntityBase entity, SettingItemKind kind)
        {
            switch (kind)
            {
                case SettingItemKind.UseSharedSettings:
                case SettingItemKind.UseAccumulatedFactures:
                case SettingItemKind.RevenuePercentage:
                    throw new NotSupportedException($"cannot use this method to change config of {kind}");

                case SettingItemKind.GarnonoDbName:
                    SetSettingValue(kind, entity.Name);
                    break;

                default:
                    SetSettingValue(kind, entity.Id);
                    break;
            }
        }

        public void Update(object item, SettingItemKind kind)
        {
            // Each cast unboxes item, so it must hold exactly that type: bool for the flags, int
            // for the codes and double for RevenuePercentage, where a boxed float throws
            // InvalidCastException. RevenuePercentage is accepted here even though UpdateEntity
            // rejects it.
            switch (kind)
            {
                case SettingItemKind.UseSharedSettings:
                case SettingItemKind.UseAccumulatedFactures:
                case SettingItemKind.SyncFoods:
                    SetSettingValue(kind, (bool) item);
                    break;

                case SettingItemKind.GarnonoDbName:
                    var db = item as EntityBase;
                    if (db == null) return;
                    SetSettingValue(kind, db.Name);
                    break;

                // integer settings
                case SettingItemKind.TopLevelWareCode:
                case SettingItemKind.TopLevelItemCode:
                case SettingItemKind.TopLevelReadyToSaleCode:
                case SettingItemKind.TopLevelOthersCode:
                case SettingItemKind.SyncFoodType:
                    SetSettingValue(kind, (int) item);
                    break;

                // float settings
                case SettingItemKind.RevenuePercentage:
                    SetSettingValue(kind, (double) item);
                    break;

                default:
                    // The remaining kinds expect an entity and store its Id; any other item is
                    // ignored.
                    var entity = item as EntityBase;
                    if (entity == null) return;
                    SetSettingValue(kind, entity.Id);
                    break;
            }
        }

        private T GetGlobalValue<T>(SettingItemKind index)
        {
            var value = globalSettings[index];
            return value == null ? default(T) : (T) value;
        }
        #endregion
    }
}
