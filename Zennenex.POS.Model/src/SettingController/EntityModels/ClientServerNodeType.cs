/*
 * Node role of an installation, with None at zero as the default.
 */
namespace Zennenex.POS.Model.SettingController.EntityModels
{
    public enum ClientServerNodeType
    {
        None = 0,
        Server = 1,
        Client = 2,
    }
}
