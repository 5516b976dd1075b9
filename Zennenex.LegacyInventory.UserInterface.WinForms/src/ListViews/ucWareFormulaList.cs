/*
 * Sets up the grid for WareFormula rows. SetGridColumns first loads all inventories through the
 * inventory service, then uses that list as the choice list of a combo-box column bound to
 * SourceInventoryId, so each row shows an inventory name while storing its Id. The name and unit
 * columns are read-only. The quantity and inventory columns set no ReadOnly, so they can be
 * edited. The service call is skipped in the designer, and there the inventory list stays null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucWareFormulaList : ucBaseGenericEntityList<WareFormula>
    {
        /// <summary>
        /// Holds the inventories loaded in SetGridColumns, and serves as the combo column's
        /// DataSource, so it must be filled before that column is created.
        /// </summary>
        private List<Inventory> _inventories = null;
        protected override void SetGridColumns()
        {
            // Running the service lookup only outside Designtime stops the forms designer from
            // calling the service when it builds this control. In the designer the combo column
            // gets a null DataSource.
            if (System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                IInventoryService inventoryService = Controller.GetService<IInventoryService>();
                _inventories = inventoryService.GetAll();
            }


            Columns.Add("ItemName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemName",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });


            // The cell value is SourceInventoryId, matched against Inventory.Id, and the matching
            // Name is shown. If a row holds an Id not in _inventories, the DataGridView raises its
            // DataError event for that cell. DisplayStyle Nothing hides the drop-down button until
            // the cell is being edited. The column name "Inventory" is not the bound property's
            // name, so code must use that name to look the column up.
            Columns.Add("Inventory", new DataGridViewComboBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SourceInventoryId",
                HeaderText = "انبار",
                DefaultCellStyle = new DataGridViewCellStyle(),
                DataSource = _inventories,
                DisplayMember = "Name",
                ValueMember = "Id",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
            });

            // Both quantity columns have the same header text, so in code they can be told apart
            // only by column name and bound property.
            Columns.Add("PrimaryQuantity", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PrimaryQuantity",
                HeaderText = "مقدار",
                DefaultCellStyle = new DataGridViewCellStyle()
            });



            // The column is named PrimaryUnitName but is bound to ItemPrimaryUnitName, and the
            // same holds for the secondary unit column below.
            Columns.Add("PrimaryUnitName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemPrimaryUnitName",
                HeaderText = "واحد اصلی",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });

            Columns.Add("SecondaryQuantity", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SecondaryQuantity",
                HeaderText = "مقدار",
                DefaultCellStyle = new DataGridViewCellStyle()
            });



            Columns.Add("SecondaryUnitName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemSecondaryUnitName",
                HeaderText = "واحد فرعی",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });


        }

        protected override void SetGridProperties()
        {

        }
    }
}
