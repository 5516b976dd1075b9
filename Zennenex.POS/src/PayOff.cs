using Zennenex.POS.SettingController.Business;

namespace Zennenex.POS.BusinessLogic .Console.Permissions
{
    /// <summary>
    /// Cash-register closing permissions for the current user; each check returns false with a user
    /// message when the permission is missing.
    /// </summary>
    public static class PayOff
    {
       
        /// <summary>
        /// بررسی می کند که کاربر می تواند صندوق بسته شده را تغییر دهد یا خیر
        /// </summary>
        /// <param name="message">تغییر داده می شود</param>
        public static bool CanEdit(out string message)
        {
            // The out message is always assigned, empty when the user is allowed.
            message = "";
            if (!Services.CurrentSettings.CurrentUser.HasThisPermission(959))
            {
                message = "شما مجوز ویرایش صندوق بسته شده را ندارید";
                return false;
            }
            return true;
        }

        /// <summary>
        /// بررسی می کند که کاربر می تواند صندوق بسته شده را پرینت کند یا خیر
        /// </summary>
        /// <param name="message">مجوز ندارد،تغییر داده می شود</param>
        public static bool CanPrint(out string message)
        {
            message = "";
            // Permission 960 controls printing.
            if (!Services.CurrentSettings.CurrentUser.HasThisPermission(960))
            {
                message = "شما مجوز پرینت صندوق را ندارید";
                return false;
            }
            return true;
        }

        /// <summary>
        /// بررسی می کند که کاربر می تواند صندوق را ببندد یا خیر
        /// </summary>
        /// <param name="message">مجوز ندارد،تغییر داده می شود</param>
        public static bool CanPayOff(out string message)
        {
            message = "";
            // Permission 961 controls closing the register.
            if (!Services.CurrentSettings.CurrentUser.HasThisPermission(961))
            {
                message = "شما مجوز بستن صندوق را ندارید";
                return false;
            }
            return true;
        }

        /// <summary>
        /// بررسی می کند که کاربر می تواند شماره فاکتور را بازنشانی کند یا خیر
        /// </summary>
        /// <param name="message">مجوز ندارد،تغییر داده می شود</param>
        public static bool CanResetFactureNumber(out string message)
        {
            message = "";
            // Permission 962 controls resetting the invoice number.
            if (!Services.CurrentSettings.CurrentUser.HasThisPermission(962))
            {
                message = "شما مجوز بازنشانی شماره فاکتور را ندارید";
                return false;
            }
            return true;
        }


    }
}
