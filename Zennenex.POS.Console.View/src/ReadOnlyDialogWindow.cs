using System.Windows;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The view of a multi-view dialog's Mode.Read (DialogMultiViewService keys each mode by its view type):
    /// DialogWindow with its content not editable; the window's close button closes it.
    /// </summary>
    public class ReadOnlyDialogWindow : DialogWindow
    {
        public ReadOnlyDialogWindow()
        {
            ((UIElement)Content).IsEnabled = false;
        }
    }
}
