using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Common.MiddleForms
{
    /// <summary>
    /// Dialog form deriving from the base dialog, adding no behavior of its own.
    /// </summary>
    public class frmSettingsMiddle : frmBaseDialog
    {
        public frmSettingsMiddle()
        {
        }
    }
}
