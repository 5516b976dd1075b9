/*
 * Process-wide static slots for the database name, current user and customer display; nothing here
 * loads or saves them.
 */
using Zennenex.POS.SettingController.Business.Classes;

namespace Zennenex.POS.SettingController.Business.Services
{
    public static class ApplicationSettings
    {
        public static string DatabaseName { get; set; } = "";

        public static UserClass CurrentUser { get; set; }

        public static CustomerDisplay CustomerDisplay { get; set; }
    }
}
