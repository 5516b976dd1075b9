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
    /// Adds or edits one company card: name, its account and descriptions.
    /// </summary>
    public class frmCompanyCard : frmBaseGenericEntity<CompanyCard, ICompanyCardService>, IEntityFormHandler
    {
        private TextBox txtName = new TextBox { Dock = DockStyle.Top };
        private NumericUpDown numAccountId = new NumericUpDown { Dock = DockStyle.Top, Maximum = int.MaxValue };
        private TextBox txtDescriptions = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public frmCompanyCard()
        {
            // No Height is set, so this form keeps the base form's height.
            Text = "کارت شرکتی";
            // The Fill box goes in first, and each label after its control, so every label docks
            // above its field.
            pnlMain.Controls.Add(txtDescriptions);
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
            txtDescriptions.Text = Entity.Descriptions;
        }

        public void SetControlsState()
        {
        }

        public ValidationResult ValidateInput()
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
                return new ValidationResult { IsValid = false, ValidationError = "نام کارت را وارد کنید" };
            // Zero is the control's starting value and means no account was entered.
            if (numAccountId.Value == 0)
                return new ValidationResult { IsValid = false, ValidationError = "حساب کارت را وارد کنید" };
            return new ValidationResult();
        }

        public void SaveData()
        {
            Entity.Name = txtName.Text;
            // The cast stays within int range because Maximum is int.MaxValue.
            Entity.AccountId = (int)numAccountId.Value;
            Entity.Descriptions = txtDescriptions.Text;
            var service = Controller.GetService<ICompanyCardService>();
            // The returned entity replaces Entity.
            Entity = IsEditting ? service.Edit(Entity) : service.Add(Entity);
        }

        public void PostSave()
        {
        }
    }
}
