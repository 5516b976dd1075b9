/*
 * Defines the grid columns for a list of item request container view models, on top of the shared
 * generic entity list base. The base type drives the grid, and this class only supplies its column
 * layout: eight text columns, each bound by DataPropertyName to a property of the same name. The
 * first four columns (row, item code, name, unit) are read-only. The three quantity columns and
 * the unit price are editable, so changes typed into them reach the bound view model through data
 * binding. The grid-property and load hooks are left empty.
 */
using System.ComponentModel;
using Zennenex.LegacyInventory.UserInterface.WinForms.ViewModels;
using Zennenex.Infrastructure.UserInterface.WinForms;
using System.Windows.Forms;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    internal class ucItemRequestContainerList : ucGenericEntityList<ItemRequestContainerVM>
    {
        #region Override Methods

        /// <summary>
        /// Left empty, so the grid keeps whatever settings the base list applies.
        /// </summary>
        protected override void SetGridProperties()
        {
        }

        protected override void SetGridColumns()
        {
            // Each column's key matches its DataPropertyName, so a column can be found by the name
            // of the property it shows.
            Columns.Add("RowNumber", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "RowNumber",
                HeaderText = "ردیف",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            });
            Columns.Add("ItemId", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ItemId",
                HeaderText = "کد",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            });
            // The item name is the only Fill column, so it takes whatever width the AllCells
            // columns leave over.
            Columns.Add("ItemName", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ItemName",
                HeaderText = "نام",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            });
            Columns.Add("ItemUnitName", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ItemUnitName",
                HeaderText = "واحد",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            });
            // The format keeps up to three decimals and drops trailing zeros. For example, 1234.5
            // shows as 1,234.5, 2 as 2, and 0.12345 as 0.123. The group and decimal marks follow
            // the current culture.
            Columns.Add("RequestedQuantity", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "RequestedQuantity",
                HeaderText = "تعداد درخواستی",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = false,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "#,##0.###" }
            });
            Columns.Add("AcceptedQuantity", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "AcceptedQuantity",
                HeaderText = "تعداد تایید شده",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = false,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "#,##0.###" }
            });
            Columns.Add("DeliveredQuantity", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "DeliveredQuantity",
                HeaderText = "تعداد دریافت شده",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = false,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "#,##0.###" }
            });
            // "N0" rounds to a whole number with group separators, so 1234.56 shows as 1,235.
            Columns.Add("UnitPrice", new DataGridViewTextBoxColumn
            {
                DataPropertyName = "UnitPrice",
                HeaderText = "فی",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = false,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });
        }

        /// <summary>
        /// Left empty, so the rows come only from whatever the base list or its caller binds.
        /// </summary>
        public override void LoadItems()
        {
        }

        #endregion
    }
}
