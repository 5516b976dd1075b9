/*
 * Defines which SettingItemKind values a branch may store and turns stored setting strings into
 * typed values. A kind is mapped to a SettingItemValueType by ToValueType. ToValue uses that value
 * type to parse the database string, and ToType gives the matching CLR type. The branch filter
 * uses a deny-list, so each new enum member counts as branch-savable unless it is added to
 * CanBeSavedInBranch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnono.Core.Enums;

namespace Garnono.Core.Extensions
{
    /// <summary>
    /// Helper class to distinguish setting item kind options that can be saved in branch setting
    /// </summary>
    public static class SettingItemKindHelper
    {
        /// <summary>
        /// Goes through every defined enum member in declaration order and keeps those that
        /// CanBeSavedInBranch accepts. The result is lazy and is evaluated again on each
        /// enumeration.
        /// </summary>
        public static IEnumerable<SettingItemKind> GetBranchEnumValues()
        {
            return Enum.GetValues(typeof(SettingItemKind))
                .Cast<SettingItemKind>()
                .Where(x => x.CanBeSavedInBranch());
        }

        /// <summary>
        /// Gives the names in the same order as GetBranchEnumValues, as produced by enum ToString.
        /// </summary>
        public static IEnumerable<string> GetBranchEnumNames()
        {
            return GetBranchEnumValues().Select(x => x.ToString());
        }

        /// <summary>
        /// Returns true for any kind that is not in this list. The listed kinds, such as the
        /// top-level codes and the sync flags, stay global.
        /// </summary>
        public static bool CanBeSavedInBranch(this SettingItemKind kind)
        {
            return kind != SettingItemKind.DefaultBranch
                && kind != SettingItemKind.UseSharedSettings
                && kind != SettingItemKind.UseAccumulatedFactures
                && kind != SettingItemKind.TopLevelWareCode
                && kind != SettingItemKind.TopLevelItemCode
                && kind != SettingItemKind.TopLevelReadyToSaleCode
                && kind != SettingItemKind.TopLevelOthersCode
                && kind != SettingItemKind.SyncFoodType 
                && kind != SettingItemKind.DeliveryGarnonoId 
                && kind != SettingItemKind.ServiceGarnonoId
                && kind != SettingItemKind.SyncFoods;
        }

        public static Type ToType(this SettingItemValueType type)
        {
            switch (type)
            {
                case SettingItemValueType.String:
                    return typeof(string);
                case SettingItemValueType.Boolean:
                    return typeof(bool);
                case SettingItemValueType.Int32:
                    return typeof(int);
                case SettingItemValueType.Double:
                    return typeof(double);
                // Any other value type yields null, so callers must handle a null Type.
                default:
                    return null;
            }
        }

        public static SettingItemValueType ToValueType(this SettingItemKind kind)
        {
            switch (kind)
            {
                case SettingItemKind.UseAccumulatedFactures:
                case SettingItemKind.SyncFoods:
                case SettingItemKind.UseSharedSettings:
                    return SettingItemValueType.Boolean;
                case SettingItemKind.GarnonoDbName:
                    return SettingItemValueType.String;
                case SettingItemKind.RevenuePercentage:
                    return SettingItemValueType.Double;
                // Every kind not named above falls to Int32, including ids and codes such as
                // TopLevelWareCode and DeliveryGarnonoId.
                default:
                    return SettingItemValueType.Int32;
            }
        }

        public static object ToValue(this string dbValue, SettingItemValueType ValueType)
        {
            switch (ValueType)
            {
                case SettingItemValueType.String:
                    return dbValue;
                case SettingItemValueType.Boolean:
                    // True when the text parses to 1 or equals "True", which is bool.ToString. The
                    // comparison is ordinal and case-sensitive: "1" and "True" give true, while
                    // "true" and "0" give false.
                    return dbValue.ToInt() == 1 || dbValue.Equals(true.ToString());
                case SettingItemValueType.Int32:
                    // Text that does not parse becomes 0, so a bad value is indistinguishable from
                    // a stored zero.
                    return dbValue.ToInt();
                case SettingItemValueType.Double:
                    // Parses with the current culture, and text that does not parse becomes 0.
                    return dbValue.ToDouble();
                default:
                    throw new NotSupportedException("undefined conversion");
            }
        }
    }
}
