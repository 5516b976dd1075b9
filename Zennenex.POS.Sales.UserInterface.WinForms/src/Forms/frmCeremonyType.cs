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
    /// Adds or edits one ceremony type (its name).
    /// </summary>
    public class frmCeremonyType : frmBaseGenericEntity<ReservationCermonyType, IReservationCermonyTypeService>, IEntityFormHandler
    {
        private TextBox txtName = new TextBox { Dock = DockStyle.Top };

        public frmCeremonyType()
        {
            Text = "نوع مراسم";
            Height = 140;
            // The label is added after the text box so that it docks above it.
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
            // A name of only spaces is rejected, but a valid name is saved exactly as typed,
            // surrounding spaces included.
            if (string.IsNullOrWhiteSpace(txtName.Text))
                return new ValidationResult { IsValid = false, ValidationError = "نام نوع مراسم را وارد کنید" };
            return new ValidationResult();
        }

        public void SaveData()
        {
            Entity.Name = txtName.Text;
            var service = Controller.GetService<IReservationCermonyTypeService>();
            // IsEditting picks Edit or Add, and the returned entity replaces Entity.
            Entity = IsEditting ? service.Edit(Entity) : service.Add(Entity);
        }

        public void PostSave()
        {
        }
    }
}
