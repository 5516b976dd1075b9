/*
 * Keeps this station's secondary license server settings in memory and reports writes through
 * SettingChanged. Each change is keyed by the property name as a string rather than a numeric id.
 * Each evented setter raises before storing, so handlers still read the old value.
 */
using System;

namespace Zennenex.POS.Model.SettingController.EntityModels
{
    public class LocalSetting
    {
        private string _licenseServerSecondaryCustomId;
        private string _licenseServerSecondaryLockIpAddress;
        private string _licenseServerSecondaryServerAdress;


        public event EventHandler<LocalSettingChangedEventArgs> SettingChanged;

        /// <summary>
        /// This flag is an auto-property, so changing it raises no event, unlike the three string
        /// settings below.
        /// </summary>
        public Boolean LicenseServerUseSecondaryServer { get; set; }
        /// <summary>
        /// The key is the property name written as a literal. Renaming the property leaves the key
        /// unchanged unless the literal is edited too.
        /// </summary>
        public String LicenseServerSecondaryCustomerId { get { return _licenseServerSecondaryCustomId; } set { OnSettingChanged(new LocalSettingChangedEventArgs("LicenseServerSecondaryCustomerId", value)); _licenseServerSecondaryCustomId = value; } }
        public string LicenseServerSecondaryLockIpAddress { get { return _licenseServerSecondaryLockIpAddress; } set { OnSettingChanged(new LocalSettingChangedEventArgs("LicenseServerSecondaryLockIpAddress", value)); _licenseServerSecondaryLockIpAddress = value; } }
        public string LicenseServerSecondaryServerAdress { get { return _licenseServerSecondaryServerAdress; } set { OnSettingChanged(new LocalSettingChangedEventArgs("LicenseServerSecondaryServerAdress", value)); _licenseServerSecondaryServerAdress = value; } }

        protected void OnSettingChanged(LocalSettingChangedEventArgs eventArgs)
        {
            if (SettingChanged != null)
            {
                SettingChanged(this, eventArgs);
            }
        }


    }

    public class LocalSettingChangedEventArgs : EventArgs
    {
        public LocalSettingChangedEventArgs(string settingKey, object newValue)
        {
            this.SettingKey = settingKey;
            this.NewValue = newValue;
        }

        public string SettingKey { get; set; }
        public object NewValue { get; set; }
    }
}
