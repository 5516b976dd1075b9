/*
 * Lets the user pick one or more line items of one purchase facture from a read-only, multi-select
 * list. The caller sets purchaseFactureId first, because LoadInitialData passes it to the facture
 * service's GetPurchaseFactureContainers to fill the list. After SaveData, SelectedEntities gives
 * the chosen rows.
 */
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    public partial class frmSelectPurchaseFactureContainer : Zennenex.Infrastructure.UserInterface.WinForms.BaseControls.frmBaseDialog, IDialogFormHandler
    {
        private IPurchaseFactureService _purchaseFactureService;

        public frmSelectPurchaseFactureContainer(IPurchaseFactureContainerService purchaseFactureContainerService, IPurchaseFactureService purchaseFactureService)
        {
            InitializeComponent();

            _purchaseFactureService = purchaseFactureService;

            setHandler(this);
        }

        #region Public Properties

        /// <summary>
        /// Must be assigned before LoadInitialData; if left at its default of 0, that 0 is what the
        /// service receives.
        /// </summary>
        public int purchaseFactureId { get; set; }

        /// <summary>
        /// Reads and writes straight through to the list control's SelectedItems, keeping no copy
        /// of its own.
        /// </summary>
        public List<PurchaseFactureContainer> SelectedEntities
        {
            get
            {
                return lsPurchaseFactureContainerList.SelectedItems;
            }

            set
            {
                lsPurchaseFactureContainerList.SelectedItems = value;
            }
        }

        #endregion

        #region IDialogFormHandler Members

        public void LoadInitialData()
        {
            lsPurchaseFactureContainerList.Items = new System.Collections.ObjectModel.ObservableCollection<PurchaseFactureContainer>(_purchaseFactureService.GetPurchaseFactureContainers(purchaseFactureId));
            // Row-wide selection is set after the items are bound, so clicking any cell picks the
            // whole item.
            lsPurchaseFactureContainerList.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public bool SaveData()
        {
            SelectedEntities = lsPurchaseFactureContainerList.SelectedItems;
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
