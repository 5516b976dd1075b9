/*
 * Holds the fixed status codes and user-facing messages that LockController publishes through
 * LicenseController.SetStatus. Codes 101–102 cover the POS executable path, 103–104 the database
 * connection, 105–107 the customer id and lock IP address, and 108–118 hardware-lock errors.
 */
using Zennenex.LicenseManager.Server.Model;

namespace Zennenex.POS.LicenseManager.WindowsService
{
    class Statuses
    {
        public static Status EmptyLorviroExePath = new Status(101, "مسیر برنامه Zennenex POS مشخص نشده است");
        public static Status InvalidLorviroExePath = new Status(102, "مسیر مشخص شده برای برنامه Zennenex POS اشتباه می باشد");

        public static Status EmptyConnectionString = new Status(103, "اطلاعات ارتباط با دیتابیس در فایل کانفیک موجود نیست");
        public static Status DatabaseConnectionError = new Status(104, "امکان برقراری ارتباط با پایگاه داده وجود ندارد");

        public static Status EmptyCustomerId = new Status(105, "کد مشتری وارد نشده است");
        public static Status EmptyLockIpAddress = new Status(106, "آدرس قفل سخت افزاری وارد نشده است");
        public static Status InvalidLockIpAddress = new Status(107, "آدرس قفل سخت افزاری وارد شده اشتباه می باشد.");

        /// <summary>
        /// string.Format with {0} as Environment.NewLine splits the message over several lines,
        /// listing the two interop DLL names that must be present.
        /// </summary>
        public static Status TinyErrorTinyAssemblyNotFound = new Status(108, string.Format("خطای قفل سخت افزاری - فایل های لازم برای برقراری ارتباط با قفل پیدا نشد.{0} از وجود فایلهای زیر در پوشه نرم افزار قفل اطمینان حاصل نمایید:{0} AxInterop.TINYLib.dll{0}Interop.TINYLib.dll", System.Environment.NewLine));
        public static Status TinyErrorLockNotFound = new Status(109, "خطای قفل سخت افزاری - قفل سخت افزاری پیدا نشد.");
        public static Status TinyErrorTinyNotRegistered = new Status(110, "خطای قفل سخت افزاری - فایل Tiny.ocx رجیستر نشده شده است.");
        public static Status TinyErrorInvalidLock = new Status(111, "خطای قفل سخت افزاری - قفل متصل شده مربوط به شرکت نمونه نمی باشد.");
        /// <summary>
        /// Uses {0} for line breaks and {1} to {3} for three checklist items, each placed on its
        /// own line.
        /// </summary>
        public static Status TinyErrorNetworkProblems = new Status(112, string.Format("خطای قفل سخت افزاری - مشکل شبکه برای برقراری ارتباط با قفل وجود دارد..{0}از صحیح بودن موارد زیر اطمینان حاصل کنید:{0}{1}{0}{2}{0}{3}", System.Environment.NewLine, "- آدرس آی پی مشخص شده برای قفل صحیح است,", "- سرویس Tiny Service بر روی سیستمی که قفل به آن متصل است، نصب شده و در حال اجراست,", "- فایروال سیستمی که قفل به آن متصل است، خاموش باشد."));
        public static Status TinyErrorClientsCountExceeded = new Status(113, "خطای قفل سخت افزاری - تعداد کاربران متصل شده به قفل سخت افزاری بیشتر از حد مجاز است");
        public static Status TinyErrorClientFirewallIsOn = new Status(114, "خطای قفل سخت افزاری - مشکلی در اتصال به قفل سخت افزاری وجود دارد. از خاموش بودن فایروال بر روی سرور قفل نرم افزاری مطمئن شوید.");
        public static Status TinyErrorTransferedDataManipulated = new Status(115, "خطای قفل سخت افزاری - اطلاعات فرستاده شده از سمت سرور به کلاینت تغییر داده شده است.");
        public static Status TinyErrorLockDataManipulated = new Status(116, "خطای قفل سخت افزاری - اطلاعات نوشته شده بر روی قفل سخت افزاری تغییر پیدا کرده است.");
        public static Status TinyErrorUsbPortShared = new Status(117, "خطای قفل سخت افزاری - پورت USB در حال استفاده برای قفل سخت افزاری به اشتراک گذاشته شده است.");
        /// <summary>
        /// Also the fallback for any lock error or exception that LockController cannot classify.
        /// </summary>
        public static Status TinyErrorUnknownError = new Status(118, "خطای قفل سخت افزاری - خطای ناشناخته!");
    }
}
