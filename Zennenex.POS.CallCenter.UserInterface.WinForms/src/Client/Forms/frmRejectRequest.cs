using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Client.ViewModels;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Common.ComboBoxItemSelectors;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Client.Forms
{
    /// <summary>
    /// Asks why a pending request is rejected: a reason from the list (required) and a description.
    /// </summary>
    public class frmRejectRequest : frmBaseDialog, IDialogFormHandler
    {
        private ucComboBoxRejectReasonSelector ucRejectReason = new ucComboBoxRejectReasonSelector { Dock = DockStyle.Top };
        private TextBox txtDescription = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public RejectRequestVM RejectRequestInfo { get; private set; }

        public frmRejectRequest()
        {
            Text = "برگشت درخواست";
            // WinForms docks controls in reverse order of adding. The Fill text box is added
            // first, and the last label ends up at the very top.
            pnlMain.Controls.Add(txtDescription);
            pnlMain.Controls.Add(new Label { Dock = DockStyle.Top, Text = "توضیحات" });
            pnlMain.Controls.Add(ucRejectReason);
            pnlMain.Controls.Add(new Label { Dock = DockStyle.Top, Text = "دلیل برگشت" });
            setHandler(this);
        }

        public void LoadInitialData()
        {
        }

        public void ShowData()
        {
        }

        public void SetControlsState()
        {
        }

        public ValidationResult ValidateInput()
        {
            if (ucRejectReason.SelectedItem == null)
                return new ValidationResult { IsValid = false, ValidationError = "دلیل برگشت را انتخاب کنید" };
            return new ValidationResult();
        }

        public bool SaveData()
        {
            // This relies on ValidateInput having rejected a missing reason. Called without it, a
            // null selection throws here.
            RejectRequestInfo = new RejectRequestVM { RejectReasonId = ucRejectReason.SelectedItem.Id, RejectDescription = txtDescription.Text };
            return true;
        }
    }
}
