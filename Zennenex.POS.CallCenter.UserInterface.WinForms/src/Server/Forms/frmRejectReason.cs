using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Server.MiddleForms;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.Forms
{
    /// <summary>
    /// Adds or edits one reject reason (its name).
    /// </summary>
    public class frmRejectReason : frmRejectReasonMiddle, IEntityFormHandler
    {
        private TextBox txtName = new TextBox { Dock = DockStyle.Top };

        public frmRejectReason()
        {
            Text = "دلیل برگشت سفارش";
            Height = 140;
            // The label is added after the text box, so it docks above it. Reversing the two adds
            // puts the caption below the field.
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
        }

        public void SetControlsState()
        {
        }

        public ValidationResult ValidateInput()
        {
            // A name of only spaces is refused, but a valid name is saved as typed, without
            // trimming.
            if (string.IsNullOrWhiteSpace(txtName.Text))
                return new ValidationResult { IsValid = false, ValidationError = "نام دلیل برگشت را وارد کنید" };
            return new ValidationResult();
        }

        public void SaveData()
        {
            Entity.Name = txtName.Text;
            var service = Controller.GetService<ICallCenterRejectReasonService>();
            // Entity is replaced by what Edit or Add returns, so later steps see the service's
            // copy.
            Entity = IsEditting ? service.Edit(Entity) : service.Add(Entity);
        }

        public void PostSave()
        {
        }
    }
}
