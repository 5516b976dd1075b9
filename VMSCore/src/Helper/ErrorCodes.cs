/*
 * Turns a numeric error code and an optional message into user-facing text, drawn from a fixed
 * table of Persian messages.
 */
using System.Collections.Generic;
using static VMSCore.Helper.Enumerations;

namespace VMSCore.Helper
{
    internal class ErrorCodes
    {
        /// <summary>
        /// Only the listed codes have fixed text. Keys must be unique, because a duplicate in this
        /// initializer throws when the class is first used.
        /// </summary>
        private static Dictionary<ErrorCode, string> Code = new Dictionary<ErrorCode, string>()
        {
            { ErrorCode.ForceUpdate,"به روزرسانی اجباری" },
            { ErrorCode.UserNotLoggedIn,"درخواست شما فعلا در دسترس نیست" },
            { ErrorCode.UserIsInactive,"کاربری شما غیرفعال است" },
            { ErrorCode.InternalServerError ,"اختلال در سرور. لطفا با دلیکا تماس بگیرید"},
            { ErrorCode.ConnectToInternetError ,"کاربر گرامی اتصال به اینترنت الزامی است"},
            { ErrorCode.LogoutError ,"خطا در خروج از برنامه"},
            { ErrorCode.LoginError ,"خطا در ورود، لطفا مجددا تلاش کنید"},
            { ErrorCode.OrderNotFound ,"سفارش مورد نظر یافت نشد، لطفا با دلیکا تماس بگیرید"},
            { ErrorCode.UserNotFound ,"حساب کاربری شما یافت نشد، لطفا با دلیکا تماس بگیرید"},
            { ErrorCode.TripNotCancelable ,"کاربر گرامی سفر مورد نظر شما قابل لغو نیست"},
            { ErrorCode.ExpressBalanceNotEnough ,"کاربر گرامی اعتیار شما برای ثبت درخواست پیک کافی نیست"},


        };

        /// <summary>
        /// Table text wins over the passed message, so code 1003 returns its table text whatever
        /// the message says. Otherwise a non-blank message is returned as is, and a null or
        /// whitespace one gives the generic fallback; for example, 1059 with "ok" returns "ok".
        /// </summary>
        internal static string GetErrorMessage(int codeId , string message)
        {
            return Code.ContainsKey((ErrorCode)codeId) ? Code[(ErrorCode)codeId] : string.IsNullOrWhiteSpace(message) ? "خطایی رخ داده است، لطفا با دلیکا تماس بگیرید" : message;
        }
    }


}
