// The form names the settings by their short namespace (Services.CurrentSettings), as 062 does.
global using Services = Zennenex.POS.SettingController.Business.Services;
