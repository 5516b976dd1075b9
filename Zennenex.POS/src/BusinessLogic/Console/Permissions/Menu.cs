/*
 * Reports whether the current user holds permission id 951.
 */
using Zennenex.POS.SettingController.Business;

namespace Zennenex.POS.BusinessLogic.Console.Permissions
{
    public static class Menu
    {
        public static bool CanChangeMenuPosition()
        {
            return Services.CurrentSettings.CurrentUser.HasThisPermission(951);
        }
    }
}
