/*
 * Permission checks for the console, grouped into static classes by area. Each method asks the
 * user stored in CurrentSettings whether they hold a fixed permission code string and returns the
 * answer, so results track whoever is currently logged in. Two methods also return a user-facing
 * message through an out parameter for callers to show when access is refused.
 */
using Zennenex.POS.SettingController.Business;
using System;

namespace Zennenex.POS.BusinessLogic.Console.Permissions
{
    public static class Reservation
    {
        #region Permissions
        /// <summary>
        /// The same code string is tested on each call, so a change of current user is picked up at
        /// once.
        /// </summary>
        public static bool CanEditReservation()
        {

            return Services.CurrentSettings.CurrentUser.HasThisPermission("68");
        }
        public static bool CanDeleteReservation()
        {

            return Services.CurrentSettings.CurrentUser.HasThisPermission("69");
        }
        #endregion
    }
    public static class Saloon
    {
        #region Permissions
        public static bool CanChangeTable()
        {
            return Services.CurrentSettings.CurrentUser.HasThisPermission("66");
        }
        #endregion
    }

    public static class Member
    {
        #region Permissions
        public static bool CanEditDeliveryPrice()
        {
            return Services.CurrentSettings.CurrentUser.HasThisPermission("914");
        }
        public static bool CanEditDefaultDiscount()
        {
            return Services.CurrentSettings.CurrentUser.HasThisPermission("915");
        }

        public static bool CanEditSupportPeople()
        {
            return Services.CurrentSettings.CurrentUser.HasThisPermission("916");
        }

        /// <summary>
        /// The message is assigned before the check and is returned whatever the result, so callers
        /// should show it only when the method returns false.
        /// </summary>
        public static bool CanCreateMember(out string message)
        {
            message = "شما مجوز ایجاد اشتراک را ندارید";
            return Services.CurrentSettings.CurrentUser.HasThisPermission("917");
        }


        /// <summary>
        /// Same pattern as CanCreateMember: the out message is always set, with its own code and
        /// text.
        /// </summary>
        public static bool CanEditMember(out string message)
        {
            message = "شما مجوز ویرایش اشتراک را ندارید";
            return Services.CurrentSettings.CurrentUser.HasThisPermission("918");
        }
        public static bool CanEditDefaultMenu()
        {
            return Services.CurrentSettings.CurrentUser.HasThisPermission("74");
        }

        public static bool CanSetMemberId()
        {
            return Services.CurrentSettings.CurrentUser.HasThisPermission("75");
        }

        #endregion
    }
}
