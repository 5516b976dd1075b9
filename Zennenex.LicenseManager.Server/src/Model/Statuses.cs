namespace Zennenex.LicenseManager.Server.Model
{
    /// <summary>
    /// There is a field created for every status. We can change property (StatusText) in code
    /// </summary>
    public class Statuses
    {
        /// <summary>
        /// These fields are shared, mutable instances; changing a StatusText here changes it for
        /// every later response using that status.
        /// </summary>
        public static Status Ok = new Status(0, "در حال اجرا");
        /// <summary>
        /// Codes run 0 to 4 and each must stay distinct.
        /// </summary>
        public static Status Uninitialized = new Status(1, "سیستم قفل به طور کامل راه اندازی نشده است.");
        public static Status InvalidParameters = new Status(2, "اطلاعات لازم وارد نشده است. (کد مشتری / کد قفل)");
        public static Status NoActivationKey = new Status(3, "کد فعال سازی وارد نشده است.");
        public static Status InvalidActivationKey = new Status(4, "کد فعال سازی دارای اشکال است.");
    }
}
