namespace Zennenex.POS.SettingController.Business.Shared
{
    using Zennenex.POS.Model.BaseService.EntityModels;
    using Zennenex.POS.Model.SettingController.EntityModels;

    public interface ISettingControllerService
    {
        void ReloadSettings();

        GlobalSetting GlobalSettings { get; }

        LocalSetting LocalSettings { get; }

        CurrentSessionInfo CurrentSession { get; }
    }
}
