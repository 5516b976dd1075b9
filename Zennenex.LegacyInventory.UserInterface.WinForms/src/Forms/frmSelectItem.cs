using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.UserInterface.WinForms.ListViews;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    /// <summary>
    /// Dialog that lists the items (raw materials) and returns the ones picked; with AllowMultiSelect
    /// several can be picked at once.
    /// </summary>
    public class frmSelectItem : Zennenex.Infrastructure.UserInterface.WinForms.BaseControls.frmBaseDialog, IDialogFormHandler
    {
        private IItemService _itemService;
        private ucItemList lsItemList;

        public frmSelectItem(IItemService itemService)
        {
            // Read-only, so picking rows never edits items.
            lsItemList = new ucItemList { Dock = DockStyle.Fill, Name = "lsItemList", ReadOnly = true, RightToLeft = RightToLeft.Yes };
            pnlMain.Controls.Add(lsItemList);
            ClientSize = new System.Drawing.Size(918, 443);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "انتخاب ماده اولیه";

            _itemService = itemService;

            setHandler(this);
        }

        #region Public Properties

        /// <summary>
        /// Passed straight to the list. Set it before ShowDialog so it applies while the user
        /// picks.
        /// </summary>
        public bool AllowMultiSelect
        {
            get { return lsItemList.AllowMultiSelect; }
            set { lsItemList.AllowMultiSelect = value; }
        }

        /// <summary>
        /// Null until SaveData runs, so read it only after the dialog returns OK.
        /// </summary>
        public List<Item> SelectedEntities { get; private set; }

        #endregion

        #region IDialogFormHandler Members

        public void LoadInitialData()
        {
            // Every item the service returns is listed, on each load.
            lsItemList.Items = new ObservableCollection<Item>(_itemService.GetAll());
        }

        public bool SaveData()
        {
            // In single-select mode the pick is wrapped in a one-element list, so callers always
            // get a list. With nothing picked, that list holds one null.
            SelectedEntities = AllowMultiSelect ? lsItemList.SelectedItems : new List<Item> { lsItemList.SelectedItem };
            return true;
        }

        public void SetControlsState()
        {
        }

        public void ShowData()
        {
        }

        public ValidationResult ValidateInput()
        {
            return new ValidationResult();
        }

        #endregion
    }
}
