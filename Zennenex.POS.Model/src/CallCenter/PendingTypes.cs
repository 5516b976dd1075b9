/*
 * Defines three request kinds valued 1 to 3; every other name is an alias of one of these values.
 */
namespace Zennenex.POS.Model.CallCenter
{
    public enum PendingTypes
    {
        Add = 1,
        Edit,
        Delete,
        New = Add,
        AddNewFacture = Add,
        EditFacture = Edit,
        DeleteFacture = Delete,
        Confirm = Add,
        Cancel = Delete
    }
}
