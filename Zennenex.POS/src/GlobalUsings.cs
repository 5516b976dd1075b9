// Files name the settings by their short namespace (Services.CurrentSettings), as from inside
// Zennenex.POS.SettingController.Business.
global using Services = Zennenex.POS.SettingController.Business.Services;
