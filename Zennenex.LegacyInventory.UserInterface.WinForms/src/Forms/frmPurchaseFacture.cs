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
    /// Add/edit form of the PurchaseFacture management control: the entity's fields in a property grid, saved
    /// through IPurchaseFactureService.
    /// </summary>
    public class frmPurchaseFacture : frmBaseGenericEntity<PurchaseFacture, IPurchaseFactureService>, IEntityFormHandler
    {
        private PropertyGrid pgEntity;

        public frmPurchaseFacture()
        {
            pgEntity = new PropertyGrid { Dock = DockStyle.Fill, Name = "pgEntity" };
            pnlMain.Controls.Add(pgEntity);
            Text = "فاکتور خرید";
            setHandler(this);
        }

        #region IEntityFormHandler Members

        /// <summary>
        /// Resizing is allowed, and the grid, docked Fill, grows with the window.
        /// </summary>
        public bool AllowResize { get { return true; } }

        /// <summary>
        /// Focus starts in the grid.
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
        /// IsEditting picks between Edit and Add. The service is fetched through Controller on each
        /// save.
        /// </summary>
        public void SaveData()
        {
            var service = Controller.GetService<IPurchaseFactureService>();
            if (IsEditting)
                service.Edit(Entity);
            else
                service.Add(Entity);
        }

        /// <summary>
        /// No checks, so the grid's values reach the service as they stand.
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
