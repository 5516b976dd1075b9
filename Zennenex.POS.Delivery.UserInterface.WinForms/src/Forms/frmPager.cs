using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Business.Shared;

namespace Zennenex.POS.Delivery.UserInterface.WinForms.Forms
{
    /// <summary>
    /// Adds or edits one pager: name, active flag and descriptions.
    /// </summary>
    public class frmPager : frmBaseGenericEntity<Pager, IPagerService>, IEntityFormHandler
    {
        private TextBox txtName = new TextBox { Dock = DockStyle.Top };
        private CheckBox chkIsActive = new CheckBox { Dock = DockStyle.Top, Text = "فعال" };
        private TextBox txtDescriptions = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public frmPager()
        {
            Text = "پیجر";
            // With Dock Top, the control added last sits highest. This order gives label, name,
            // checkbox, and then descriptions filling the rest.
            pnlMain.Controls.Add(txtDescriptions);
            pnlMain.Controls.Add(chkIsActive);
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
            // A null IsActive shows as unchecked, and saving then writes false, never null.
            chkIsActive.Checked = Entity.IsActive ?? false;
            txtDescriptions.Text = Entity.Descriptions;
        }

        public void SetControlsState()
        {
        }

        public ValidationResult ValidateInput()
        {
            // Only the name is required. Whitespace alone counts as empty, but a valid name is
            // saved untrimmed.
            if (string.IsNullOrWhiteSpace(txtName.Text))
                return new ValidationResult { IsValid = false, ValidationError = "نام پیجر را وارد کنید" };
            return new ValidationResult();
        }

        public void SaveData()
        {
            Entity.Name = txtName.Text;
            Entity.IsActive = chkIsActive.Checked;
            Entity.Descriptions = txtDescriptions.Text;
            var service = Controller.GetService<IPagerService>();
            // IsEditting chooses Edit over Add. The returned entity replaces the local one.
            Entity = IsEditting ? service.Edit(Entity) : service.Add(Entity);
        }

        public void PostSave()
        {
        }
    }
}
