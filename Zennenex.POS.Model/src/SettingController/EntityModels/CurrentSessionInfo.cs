/*
 * Holds the logged-in user; ActiveUserId reads that user's Id, or 0 when no user is set.
 */
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.Model.SettingController.EntityModels
{
    public class CurrentSessionInfo
    {

        public User ActiveUser { get; set; }
        public int ActiveUserId
        {
            get { if (ActiveUser != null) { return ActiveUser.Id; } return 0; }
        }
    }
}
