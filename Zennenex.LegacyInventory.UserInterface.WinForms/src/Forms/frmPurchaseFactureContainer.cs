using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    /// <summary>
    /// Add/edit form of the PurchaseFactureContainer management control: the entity's fields in a property grid, saved
    /// through IPurchaseFactureContainerService.
    /// </summary>
    public class frmPurchaseFactureContainer : frmBaseGenericEntity<PurchaseFactureContainer, IPurchaseFactureContainerService>, IEntityFormHandler
    {
        private PropertyGrid pgEntity;

        public frmPurchaseFactureContainer()
        {
            pgEntity = new PropertyGrid { Dock = DockStyle.Fill, Name = "pgEntity" };
            pnlMain.Controls.Add(pgEntity);
            Text = "ردیف فاکتور خرید";
            setHandler(this);
        }

        #region IEntityFormHandler Members

        /// <summary>
        /// The window may be resized, and the Fill-docked grid resizes with it.
        /// </summary>
        public bool AllowResize { get { return true; } }

        /// <summary>
        /// The grid gets focus first.
        /// </summary>
        public Control FirstFocusedControl { get { return pgEntity; } }

        public void LoadInitialData()
        {
        }

        public void ShowData()
        {
            pgEntity.SelectedObject = Entity;
        }

        public void SetControlsState()
        {
        }

        /// <summary>
        /// IsEditting decides between Edit and Add. The service comes from Controller every time
        /// this runs.
        /// </summary>
        public void SaveData()
        {
            var service = Controller.GetService<IPurchaseFactureContainerService>();
            if (IsEditting)
                service.Edit(Entity);
            else
                service.Add(Entity);
        }

        /// <summary>
        /// Nothing is checked here, so the row is saved with whatever the grid holds.
        /// </summary>
        public ValidationResult ValidateInput()
        {
            return new ValidationResult();
        }

        public void PostSave()
        {
        }

        #endregion
    }
}
