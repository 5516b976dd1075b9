using Zennenex.POS.SettingController.Business;

namespace Zennenex.POS.BusinessLogic.Console.Permissions
{
    /// <summary>
    /// UI layout and magic-key permissions for the current user.
    /// </summary>
    public static class Console
    {
        /// <summary>
        /// بررسی می کند که کاربر می تواند محل قرارگیری دکمه های عملیاتی را تغییر دهد یا خیر
        /// </summary>
        public static bool CanChangeActionKeyPosition()
        {
            // Permission 953 controls action-key placement.
            return Services.CurrentSettings.CurrentUser.HasThisPermission(953);
        }

        /// <summary>
        /// بررسی می کند که کاربر می تواند تنظیمات کلید جادویی را تغییر دهد یا خیر
        /// </summary>
        public static bool CanChangeMagicKeySetting()
        {
            // Permission 952 controls magic-key settings.
            return Services.CurrentSettings.CurrentUser.HasThisPermission(952);
        }
    }

}
