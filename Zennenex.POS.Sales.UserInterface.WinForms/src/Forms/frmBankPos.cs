using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.Sales.UserInterface.WinForms.Forms
{
    /// <summary>
    /// Adds or edits one bank card terminal: name, account, device address and state, descriptions.
    /// </summary>
    public class frmBankPos : frmBaseGenericEntity<BankPos, IBankPosService>, IEntityFormHandler
    {
        private TextBox txtName = new TextBox { Dock = DockStyle.Top };
        /// <summary>
        /// NumericUpDown defaults to a Maximum of 100, so a larger account id would be rejected.
        /// int.MaxValue also keeps the value within range of the int cast in SaveData.
        /// </summary>
        private NumericUpDown numAccountId = new NumericUpDown { Dock = DockStyle.Top, Maximum = int.MaxValue };
        /// <summary>
        /// MaxLength limits only what the user types. Text assigned in ShowData is not cut.
        /// </summary>
        private TextBox txtDeviceIpAddress = new TextBox { Dock = DockStyle.Top, MaxLength = 20 };
        private CheckBox chkDeviceIsAvailable = new CheckBox { Dock = DockStyle.Top, Text = "دستگاه متصل است" };
        private CheckBox chkStatus = new CheckBox { Dock = DockStyle.Top, Text = "فعال" };
        private TextBox txtDescriptions = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public frmBankPos()
        {
            Text = "کارتخوان";
            Height = 380;
            // Controls docked Top stack in reverse order of adding, so each label is added after
            // its control to appear above it. The Fill box is added first so it takes the
            // remaining space.
            pnlMain.Controls.Add(txtDescriptions);
            pnlMain.Controls.Add(chkStatus);
            pnlMain.Controls.Add(chkDeviceIsAvailable);
            pnlMain.Controls.Add(txtDeviceIpAddress);
            pnlMain.Controls.Add(new Label { Dock = DockStyle.Top, Text = "آدرس IP دستگاه" });
            pnlMain.Controls.Add(numAccountId);
            pnlMain.Controls.Add(new Label { Dock = DockStyle.Top, Text = "کد حساب" });
            pnlMain.Controls.Add(txtName);
            pnlMain.Controls.Add(new Label { Dock = DockStyle.Top, Text = "نام" });
            setHandler(this);
        }

        public bool AllowResize => false;
        public Control FirstFocusedControl => txtName;

        public void LoadInitialData()
        {
        }

        public void ShowData()
        {
            txtName.Text = Entity.Name;
            // Assigning a Value outside 0..int.MaxValue throws, so a negative AccountId fails
            // here.
            numAccountId.Value = Entity.AccountId;
            txtDeviceIpAddress.Text = Entity.DeviceIpAddress;
            // A null flag shows as unchecked, and SaveData then stores false, so null does not
            // survive an edit.
            chkDeviceIsAvailable.Checked = Entity.DeviceIsAvailable ?? false;
            chkStatus.Checked = Entity.Status ?? false;
            txtDescriptions.Text = Entity.Descriptions;
        }

        public void SetControlsState()
        {
        }

        public ValidationResult ValidateInput()
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
                return new ValidationResult { IsValid = false, ValidationError = "نام کارتخوان را وارد کنید" };
            // Zero is the control's starting value and counts as no account entered.
            if (numAccountId.Value == 0)
                return new ValidationResult { IsValid = false, ValidationError = "حساب کارتخوان را وارد کنید" };
            return new ValidationResult();
        }

        public void SaveData()
        {
            Entity.Name = txtName.Text;
            Entity.AccountId = (int)numAccountId.Value;
            Entity.DeviceIpAddress = txtDeviceIpAddress.Text;
            Entity.DeviceIsAvailable = chkDeviceIsAvailable.Checked;
            Entity.Status = chkStatus.Checked;
            Entity.Descriptions = txtDescriptions.Text;
            var service = Controller.GetService<IBankPosService>();
            // The entity returned by the service replaces the local one, so later steps see what
            // Add or Edit returned.
            Entity = IsEditting ? service.Edit(Entity) : service.Add(Entity);
        }

        public void PostSave()
        {
        }
    }
}
