/*
 * Form action modes, where SaveNew shares Add's value, and virtual keyboard input kinds.
 */
namespace Zennenex.Infrastructure.UserInterface.WinForms.Common
{
    public enum FormActionType
    {
        Add,
        Edit,
        Show,
        SaveNew = Add
    }

    public enum VirtualKeyboardType
    {
        Text,
        IntegerNumber,
        FloatingPointNumber
    }
}
