// The form names the settings by their short namespace (Services.CurrentSettings), as Zennenex.POS does.
global using Services = Zennenex.POS.SettingController.Business.Services;
