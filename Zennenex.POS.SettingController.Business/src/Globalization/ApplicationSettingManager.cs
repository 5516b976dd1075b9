namespace Zennenex.POS.SettingController.Business.Globalization
{
    /// <summary>
    /// Holds the culture the application shows its texts and dates in; the default culture until
    /// another is set.
    /// </summary>
    public class ApplicationSettingManager
    {
        private static ApplicationSettingManager _instance;
        public static ApplicationSettingManager Instance
        {
            get { return _instance ?? (_instance = new ApplicationSettingManager()); }
        }

        public IBaseCulture Culture { get; set; }

        private ApplicationSettingManager()
        {
            Culture = Globalization.Culture.Default;
        }
    }
}
