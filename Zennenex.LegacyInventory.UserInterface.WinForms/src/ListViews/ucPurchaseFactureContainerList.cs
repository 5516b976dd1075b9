/*
 * Shows the rows of a PurchaseFactureContainer list in a grid: SetGridColumns builds the columns
 * and SetGridProperties sets how the keyboard and selection behave. At run time the inventory list
 * is fetched once from the inventory service before any column is built. That list backs the combo
 * column, which turns each row's InventoryId into an inventory name. The other columns bind by
 * property name, with quantities and prices shown as whole numbers and the description column
 * taking the leftover width.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;



namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews {
    public class ucPurchaseFactureContainerList : ucBaseGenericEntityList<PurchaseFactureContainer> {
        /// <summary>
        /// Holds the inventories loaded in SetGridColumns and serves as the lookup source for the
        /// InventoryId combo column. It stays null when the control is built in design mode.
        /// </summary>
        List<Inventory> _inventories;
        protected override void SetGridColumns() {
            // Skipping the service call in design mode keeps the designer from going through
            // Controller. The combo column then gets a null data source and can show no names.
            if (System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                var service = Controller.GetService<IInventoryService>();
                // This must run before the Inventory column below is created, because that column
                // reads _inventories once into its DataSource. Loading the list afterwards would
                // leave the column unbound.
                _inventories = service.GetAll();
            }
            // This is the only column here marked read-only. AllCells sizes it to its widest cell,
            // header included.
            Columns.Add("RowNumber", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "RowNumber",
                HeaderText = "ردیف",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });
            Columns.Add("ItemName", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemName",
                HeaderText = "ماده اولیه",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            // Each cell value is matched against the Id of an entry in _inventories and shown as
            // that entry's Name. For example, InventoryId 3 shows the Name of the inventory whose
            // Id is 3. A value with no matching Id makes the grid raise its DataError event.
            // DisplayStyle Nothing hides the drop-down button until the cell is edited.
            Columns.Add("Inventory", new DataGridViewComboBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "InventoryId",
                HeaderText = "انبار",
                DefaultCellStyle = new DataGridViewCellStyle(),
                DataSource = _inventories,
                DisplayMember = "Name",
                ValueMember = "Id",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
            });
            // N0 shows whole numbers with group separators taken from the current culture, so
            // 1234.6 appears as 1,235. The bound value keeps its fraction; only the display is
            // rounded.
            Columns.Add("PrimaryQuantity", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PrimaryQuantity",
                HeaderText = "مقدار اصلی",
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });
            Columns.Add("ItemPrimaryUnitName", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemPrimaryUnitName",
                HeaderText = "واحد اصلی",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            Columns.Add("SecondaryQuantity", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SecondaryQuantity",
                HeaderText = "مقدار فرعی",
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });
            Columns.Add("ItemSecondaryUnitName", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemSecondaryUnitName",
                HeaderText = "واحد فرعی",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // Uses the same N0 format as the quantities, so unit prices also lose any fractional
            // part on screen.
            Columns.Add("PrimaryUnitPrice", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PrimaryUnitPrice",
                HeaderText = "فی",
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });
            Columns.Add("DiscountPrice", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DiscountPrice",
                HeaderText = "تخفیف",
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });
            Columns.Add("Price", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Price",
                HeaderText = "قیمت کل",
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });
            // Fill gives this column whatever width the AllCells columns leave over.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
        }
        protected override void SetGridProperties() {
            // With StandardTab off, Tab moves between cells inside the grid instead of moving
            // focus to the next control.
            Grid.StandardTab = false;
            // CellSelect selects single cells rather than whole rows, which suits editing one
            // value at a time.
            Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
    }
}
