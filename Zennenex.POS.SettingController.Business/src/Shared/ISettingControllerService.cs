namespace Zennenex.POS.SettingController.Business.Shared
{
    using Zennenex.POS.Model.SettingController.EntityModels;

    public interface ISettingControllerService
    {
        void ReloadSettings();

        /// <summary>
        /// Points the local (config file) settings at the configuration of the given executable
        /// </summary>
        void SetLocalConfigurationPath(string applicationExecutablePath);

        GlobalSetting GlobalSettings { get; }

        LocalSetting LocalSettings { get; }

        CurrentSessionInfo CurrentSession { get; }
    }
}
