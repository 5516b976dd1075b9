/*
 * Feature switches declared as constants, each set to true.
 */
namespace Zennenex.POS.SettingController.Business.Services
{
    public  static class InstalledFeatures
    {
        public const bool Check = true;

        public const bool Accounting = true;

        public const bool Inventory = true;
    }
}
