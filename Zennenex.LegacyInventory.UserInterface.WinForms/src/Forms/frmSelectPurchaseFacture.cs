/*
 * Lets the user choose one purchase facture from a read-only, single-select list and hands back
 * its Id. LoadInitialData fills the list with what the facture service's GetAll returns. SaveData
 * then copies the selected row's Id into selectedPurchaseFactureId for the caller to read.
 */
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.UserInterface.WinForms.ListViews;
using System.Windows.Forms;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    public partial class frmSelectPurchaseFacture : Zennenex.Infrastructure.UserInterface.WinForms.BaseControls.frmBaseDialog, IDialogFormHandler
    {
        private IPurchaseFactureService _purchaseFactureService;

        /// <summary>
        /// Within this class only SaveData assigns it; until then it holds 0 or whatever the caller
        /// stored.
        /// </summary>
        public int selectedPurchaseFactureId;

        public frmSelectPurchaseFacture(IPurchaseFactureService purchaseFactureService)
        {
            InitializeComponent();

            _purchaseFactureService = purchaseFactureService;

            // Passes this form to the base dialog as its IDialogFormHandler, once the service
            // field it relies on is set.
            setHandler(this);
        }

        #region IDialogFormHandler Members

        public void LoadInitialData()
        {
            lsPurchaseFactureList.Items = new System.Collections.ObjectModel.ObservableCollection<PurchaseFacture>(_purchaseFactureService.GetAll());
        }

        public bool SaveData()
        {
            selectedPurchaseFactureId = lsPurchaseFactureList.SelectedItem.Id;

            return true;
        }

        public void SetControlsState()
        {

        }

        public void ShowData()
        {
        }

        public Zennenex.Infrastructure.UserInterface.ValidationResult ValidateInput()
        {
            return new ValidationResult();
        }

        #endregion

    }
}
