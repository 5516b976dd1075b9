// Stands in for Telerik.WinControls.UI.RadButton (Telerik UI for WinForms): a plain WinForms button.
namespace Telerik.WinControls.UI
{
    public class RadButton : System.Windows.Forms.Button
    {
    }
}
