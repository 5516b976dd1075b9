/*
 * Describes one setting: an id, kind, display name and description that the constructor fixes,
 * plus a Value that callers may change. The kind alone decides the expected value type. It also
 * decides, through its CanBeSavedInBranch extension, whether the setting has a branch column,
 * which is named after the kind and is empty otherwise. CheckType validates a candidate value
 * before it is stored, and GetDbValue turns the stored value into text for the database.
 */
using System;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;

namespace Garnono.Core.Models
{
    /// <summary>
    /// Setting items are available in the SettingItemCollection Class.
    /// </summary>
    public class SettingItem
    {
        public int SettingId { get; private set; }
        public SettingItemKind Kind { get; private set; }
        public string SettingName { get; private set; }
        public string SettingDescription { get; private set; }
        public string InBranchColumnName { get; private set; }
        public SettingItemValueType ValueType { get; private set; }
        public object Value { get; set; }

        public SettingItem(int id, SettingItemKind kind, string name, string description)
        {
            this.SettingId = id;
            this.Kind = kind;
            this.SettingName = name;
            this.SettingDescription = description;
            this.InBranchColumnName = kind.CanBeSavedInBranch() ? kind.ToString() : String.Empty;
            this.ValueType = kind.ToValueType();
        }

        public void CheckType(object value)
        {
            if (value == DBNull.Value || value == null) return;
            // The runtime type must equal the expected type exactly: no conversion is tried and no
            // subtype is accepted.
            if (value.GetType() != ValueType.ToType())
                throw new System.InvalidCastException(string.Format("unable to set {0} with type {1} and value {2} expected type: {3}", Kind, value.GetType(), value, ValueType));
        }

        public string GetDbValue()
        {
            // Needs a non-null Value: the two flag kinds are cast to bool and become "1" or "0",
            // and every other kind uses ToString.
            switch (this.Kind)
            {
                case SettingItemKind.UseSharedSettings:
                case SettingItemKind.UseAccumulatedFactures:
                    return (bool)this.Value ? "1" : "0";
                default:
                    return this.Value.ToString();
            }
        }
    }
}
