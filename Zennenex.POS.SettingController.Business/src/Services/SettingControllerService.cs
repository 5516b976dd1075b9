using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.SettingController.Data.Shared;
using Zennenex.Utility;

namespace Zennenex.POS.SettingController.Business.Services
{
    /// <summary>
    /// Serves the global settings from the SETTINGS table (through ISettingRepository) and the local
    /// settings from the config file, and writes each change back to where it came from. A global
    /// setting's row id is the one its GlobalSetting property raises when it changes.
    /// </summary>
    public class SettingControllerService : ISettingControllerService
    {
        /// <summary>
        /// Every lookup, write-back and reload goes through this one repository.
        /// </summary>
        private readonly ISettingRepository _settingRepository;
        private GlobalSetting _globalSettings;
        private LocalSetting _localSettings;

        public SettingControllerService(ISettingRepository settingRepository)
        {
            _settingRepository = settingRepository;
            // Created once per service; ReloadSettings never replaces it.
            CurrentSession = new CurrentSessionInfo();
        }

        public GlobalSetting GlobalSettings
        {
            get
            {
                // The first read loads both global and local settings, so it can query the
                // database.
                if (_globalSettings == null)
                    ReloadSettings();
                return _globalSettings;
            }
        }

        public LocalSetting LocalSettings
        {
            get
            {
                // Loaded on first read after construction or after SetLocalConfigurationPath
                // clears it.
                if (_localSettings == null)
                    _localSettings = loadLocalSettings();
                return _localSettings;
            }
        }

        public CurrentSessionInfo CurrentSession { get; private set; }

        public void ReloadSettings()
        {
            // ToDictionary throws ArgumentException if two rows share an Id.
            var values = _settingRepository.GetAll().ToDictionary(s => s.Id, s => s.Value);
            var globalSettings = new GlobalSetting();
            // A property with no matching row, or whose row value is null, keeps its default.
            foreach (PropertyInfo property in typeof(GlobalSetting).GetProperties().Where(p => p.CanWrite))
            {
                int? settingId = GetSettingId(property);
                string value;
                if (settingId.HasValue && values.TryGetValue(settingId.Value, out value) && value != null)
                    setFromText(globalSettings, property, value);
            }
            // These two come from the repository and are set after the loop, so a SETTINGS row
            // with the same id cannot override them.
            globalSettings.ActiveFinancialYearId = _settingRepository.GetActiveFinancialYearId();
            globalSettings.DatabaseVersion = _settingRepository.GetDatabaseVersion();
            // Subscribed only after every value is filled in, so loading does not write each
            // setting back to the repository.
            globalSettings.SettingChanged += globalSettings_SettingChanged;
            // The object is replaced as a whole, so a reference taken before the reload keeps the
            // old values.
            _globalSettings = globalSettings;
            // A reload always rereads the config file as well.
            _localSettings = loadLocalSettings();
        }

        public void SetLocalConfigurationPath(string applicationExecutablePath)
        {
            CurrentApplicationConfigFileUtility.SetZennenexPOSExecutablePath(applicationExecutablePath);
            CurrentApplicationConfigFileUtility.SetPathToInstallationPathKeyInConfig();
            // Cleared so the next LocalSettings read loads from the newly set path.
            _localSettings = null;
        }

        /// <summary>
        /// The SETTINGS row id a GlobalSetting property raises when it is set, or null when it
        /// raises none
        /// </summary>
        public static int? GetSettingId(PropertyInfo property)
        {
            int? settingId = null;
            // A throwaway instance, so the probe write reaches no repository.
            var probe = new GlobalSetting();
            probe.SettingChanged += (s, e) => settingId = e.SettingId;
            Type type = property.PropertyType;
            // Sets the type's default ("" for strings, zero for value types, null otherwise); a
            // setter that raises no event for that value yields null.
            property.SetValue(probe, type == typeof(string) ? "" : (type.IsValueType ? Activator.CreateInstance(type) : null));
            return settingId;
        }

        private void globalSettings_SettingChanged(object sender, GlobalSettingChangedEventArgs e)
        {
            // A change whose id has no row is dropped without error.
            var setting = _settingRepository.GetSingle(s => s.Id == e.SettingId);
            if (setting == null)
                return;
            setting.Value = toText(e.NewValue);
            _settingRepository.Edit(setting);
        }

        private static LocalSetting loadLocalSettings()
        {
            var localSettings = new LocalSetting();
            foreach (PropertyInfo property in typeof(LocalSetting).GetProperties().Where(p => p.CanWrite))
            {
                // Keys in the config file are the property names; a missing key keeps the default.
                string value = ConfigFileUtility.GetStringValue(property.Name, null);
                if (value != null)
                    setFromText(localSettings, property, value);
            }
            // Local changes go straight to the config file under the event's SettingKey.
            localSettings.SettingChanged += (s, e) => ConfigFileUtility.SetValue(e.SettingKey, toText(e.NewValue));
            return localSettings;
        }

        /// <summary>
        /// A value that does not read as the property's type leaves the property at its default
        /// </summary>
        private static void setFromText(object settings, PropertyInfo property, string value)
        {
            // Only FormatException is swallowed; an out-of-range number raises OverflowException,
            // which reaches the caller.
            try
            {
                property.SetValue(settings, fromText(value, property.PropertyType));
            }
            catch (FormatException)
            {
            }
        }

        /// <summary>
        /// Bools are kept as "yes"/"no" (or "true"/"false"), enums by their number, dates and numbers
        /// in the invariant culture
        /// </summary>
        private static object fromText(string value, Type type)
        {
            if (type == typeof(string))
                return value;
            if (type == typeof(bool))
                return value.Trim().ToLower() == "yes" || value.Trim().ToLower() == "true";
            if (type.IsEnum)
                return Enum.ToObject(type, int.Parse(value, CultureInfo.InvariantCulture));
            // A nullable type is converted as its underlying type, so "12.5" for decimal? gives
            // 12.5m, and "" fails and keeps the default.
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }

        private static string toText(object value)
        {
            if (value is bool)
                return (bool)value ? "yes" : "no";
            if (value is Enum)
                return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
            // Null becomes "", which reads back as "" for strings and fails for numbers.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
