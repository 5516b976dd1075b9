// The wrappers name the logger and the settings by their short namespaces (LogManager.Logger,
// Services.CurrentSettings), as from inside Zennenex.Utility and Zennenex.POS.SettingController.Business.
global using LogManager = Zennenex.Utility.LogManager;
global using Services = Zennenex.POS.SettingController.Business.Services;
