/*
 * Three request kinds numbered 1 to 3: add, edit and delete.
 */
namespace Zennenex.POS.Model.sMenu
{
    public enum PendingTypes
    {
        Add = 1,
        Edit,
        Delete
    }
}
