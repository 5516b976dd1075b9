/*
 * The project's own button and image choices for message boxes, separate from the System.Windows
 * enums with the same names; only this MessageBoxImage has SelectCourier.
 */
namespace Zennenex.POS.Console.ViewModel.Tools
{
    public enum MessageBoxButton
    {
        OK,
        YesNo,
    }

    public enum MessageBoxImage
    {
        Default,
        Error,
        Information,
        Question,
        SelectCourier,
    }
}
