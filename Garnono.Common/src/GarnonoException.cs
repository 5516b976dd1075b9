using System;

namespace Garnono.Common
{
    /// <summary>
    /// استثناهای مربوط به پیوست
    /// </summary>
    public class DorlelioException : ApplicationException
    {
        /// <summary>
        /// The text is built once here, so the final Message always reads "Dorlelio Error"
        /// followed directly by the code, a dash and the given message, e.g. code 3 with "x" gives
        /// "Dorlelio Error3 - x". The code is not kept as a separate property, so callers that
        /// need it must parse it back out of Message.
        /// </summary>
        public DorlelioException(int code, string message) : base(string.Format("Dorlelio Error{0} - {1}", code, message))
        {            
        }
    }

    /// <summary>
    /// These are compile-time constants, so their values are copied into every calling assembly at
    /// build time. Changing a message here means rebuilding those callers as well. The strings are
    /// shown to users as they stand, so keep them in Persian and consistent with the rest of the
    /// interface.
    /// </summary>
    public static class AppExceptionCause
    {
        /// <summary>
        /// خطا در خواندن ConnectionString
        /// </summary>
        public const string ConnectionStringError = "خطا در خواندن ConnectionString";

        /// <summary>
        /// فایل LORVIRO.cfg در پوشه نصب برنامه یافت نشده است
        /// </summary>
        public const string LorviroCfgNotFound = "فایل LORVIRO.cfg در مسیر نصب برنامه موجود نمی باشد";

        /// <summary>
        /// خطا در خواندن بخش تنظیمات یکپارچه
        /// </summary>
        public const string LoadGlobalSettingError = "خطا در خواندن تنظیمات یکپارچه";
                     
        /// <summary>
        /// خطا در خواندن تنظيمات مربوط به شعبه ی مشخص شده
        /// </summary>
        public const string LoadBranchSettingError = "خطا در خواندن تنظیمات شعبه";    
        
        /// <summary>
        /// فاکتورهای ارسال نشده
        /// </summary>
        public const string GetUnsyncedFacturesError = "خطا در خواندن فاکتورهای ارسال نشده";
        
        /// <summary>
        /// Error in saving settings
        /// </summary>
        public const string SaveSettingsError = "خطا در ذخیره تنظیمات پیوست";
        
        /// <summary>
        /// Error in reading data from zennenex database
        /// </summary>
        public const string ReadZennenexError = "خطا در خواندن اطلاعات از دیتابیس سپند";
        
        /// <summary>
        /// Error in reading factures
        /// </summary>
        public const string ReadFacturesError = "خطا در خواندن اطلاعات فاکتورها";

        /// <summary>
        /// No garnono database selected
        /// </summary>
        public const string NoGarnonoDb = "پایگاه داده پیوست انتخاب نشده است";

        /// <summary>
        /// No fiscal period selected
        /// </summary>
        public const string NoFiscalPeriod = "سال مالی انتخاب نشده است";

        /// <summary>
        /// Error in syncing data
        /// </summary>
        public const string SyncFailed = "خطا در همگامسازی اطلاعات پایه";

        /// <summary>
        /// Send separated factures failed
        /// </summary>
        public const string SendFacturesSeparatedError = "خطا در ارسال تفکیکی فاکتورها";
        
        /// <summary>
        /// Send accumulated factures failed
        /// </summary>
        public const string SendFacturesAccumulatedError = "خطا در ارسال تجمیعی فاکتورها";

        /// <summary>
        /// Ware group is full
        /// </summary>
        public const string GroupWasFull = "گروه کالاها در پیوست پر شده است";

        /// <summary>
        /// Branch for create ware in zennenex is null while multibranh is true
        /// </summary>
        public const string WareDescriptionBranchIdWasNull = "شعبه توضیح محصول خالی است اما رستوران چندشعبه ای تعریف شده است";
    }
}
