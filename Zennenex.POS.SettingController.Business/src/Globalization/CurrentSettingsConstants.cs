namespace Zennenex.POS.SettingController.Business.Globalization
{
    /// <summary>
    /// Date and time formats of the Gregorian (AD) calendar, in the order the Jalali forms use.
    /// </summary>
    public static class CurrentSettingsConstants
    {
        public const string ShortDateFormat = "yyyy/MM/dd";
        public const string ShortTimeFormat = "HH:mm";
        public const string ShortDateTimeFormat = "HH:mm MM/dd";
        public const string LongDateTimeFormat = "HH:mm yyyy/MM/dd";
        public const string LongShortTimeDateFormat = "HH:mm   yyyy/MM/dd";

        /// <summary>
        /// Makes the date and time separators of a format literal, so the text does not follow the
        /// separators of the machine's culture.
        /// </summary>
        public static string TranslateFormat(string format)
        {
            return format.Replace("/", "'/'").Replace(":", "':'");
        }
    }
}
