/*
 * ConfigItem is one setting with an id, a kind, a display name, a description and a current Value.
 * Its constructor derives a branch column name and SQL type from the kind. SetConfigValue parses a
 * stored string into a typed Value, and GetDbValue turns that Value back into a string.
 */
using Garnono.Common;

namespace Garnono.Common.Models
{
    public static class ConfigItemHelper
    {
        /// <summary>
        /// False for exactly the three kinds that Config shares from the global instance into every
        /// branch config.
        /// </summary>
        public static bool CanBeSavedInBranch(this BranchConfigEnum kind)
        {
            return 
                kind != BranchConfigEnum.DefaultBranch &&
                kind != BranchConfigEnum.UseSharedSettings &&
                kind != BranchConfigEnum.UseAccumulatedFactures;
        }
    }

    /// <summary>
    /// Represents a single item in any branch
    /// inputs: SettingId, BranchConfigEnum, SettingName store in db, SettingDescription
    /// output: InBranchColumnName is BranchConfigEnum.Name if kind is DeliveryAccount, etc (empty if kind is DefaultBranch, UseSharedSettings, UseAccumulatedFactures)
    /// </summary>
    public class ConfigItem
    {
        /// <summary>
        /// Numeric setting identifier, e.g. 902 for GarnonoDbName.
        /// </summary>
        public int SettingId { get; private set; }

        public BranchConfigEnum Kind { get; private set; }
        public string SettingName { get; private set; }
        public string SettingDescription { get; private set; }

        public string InBranchColumnName { get; private set; }
        public string InBranchColumnType { get; private set; }

        public object Value { get; set; }

        public ConfigItem(int id, BranchConfigEnum kind, string name, string description)
        {
            SettingId = id;
            Kind = kind;
            SettingName = name;
            SettingDescription = description;

            InBranchColumnName = (kind.CanBeSavedInBranch()) ? kind.ToString() : string.Empty;
            // Only GarnonoDbName is text; every other kind gets int, including the three with no
            // column name.
            InBranchColumnType = (kind == BranchConfigEnum.GarnonoDbName) ? "nvarchar (200)" : "int";
        }

        public void SetConfigValue(string value)
        {
            switch (Kind)
            {
                case BranchConfigEnum.DefaultBranch:
                // The default case shares this branch, so every numeric kind goes through ToInt
                // and bad text becomes 0.
                default:
                    Value = HelperClass.ToInt(value);
                    break;
                case BranchConfigEnum.UseSharedSettings:
                case BranchConfigEnum.UseAccumulatedFactures:
                    // Stored 1 means true; 0, 2 or unparseable text all read as false.
                    Value = (HelperClass.ToInt(value) == 1);
                    break;
                case BranchConfigEnum.GarnonoDbName:
                    Value = value;
                    break;
            }
        }

        public string GetDbValue()
        {
            switch (Kind)
            {
                case BranchConfigEnum.UseSharedSettings:
                case BranchConfigEnum.UseAccumulatedFactures:
                    // Value must hold a bool here, as SetConfigValue stores for these kinds; a
                    // null or numeric Value fails the cast.
                    return (((bool)Value) ? "1" : "0");
                default:
                    // Numbers and the db name come back through ToString; a null Value throws
                    // here.
                    return Value.ToString();
            }
        }
    }

}
