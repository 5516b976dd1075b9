/*
 * Sets up the grid for the rows of a UtilizableExitAssignmentContainer list: row number,
 * raw-material item, primary and secondary quantities each followed by its unit name, and
 * descriptions. Unlike the other lists, SetGridProperties here changes the grid for cell-by-cell
 * keyboard work: Tab moves between cells, and selection is by single cell.
 */
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucUtilizableExitAssignmentContainerList : ucBaseGenericEntityList<UtilizableExitAssignmentContainer>
    {
        protected override void SetGridColumns()
        {
            // RowNumber is bound to an entity property, not worked out by the grid, so the number
            // shown is whatever the entity holds.
            Columns.Add("RowNumber", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "RowNumber",
                HeaderText = "ردیف",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });

            Columns.Add("ItemName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemName",
                HeaderText = "ماده اولیه",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });

            // N0 shows the quantity with group separators and no decimals. For example, 12345.67
            // is shown as "12,346" under a culture that groups with commas, so any fractional part
            // is hidden from view though the bound value keeps it.
            Columns.Add("PrimaryQuantity", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PrimaryQuantity",
                HeaderText = "مقدار اصلی",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                    Format = "N0"
                }
            });

            Columns.Add("ItemPrimaryUnitName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemPrimaryUnitName",
                HeaderText = "واحد اصلی",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // Uses the same N0 format as the primary quantity, so both quantities are rounded to
            // whole numbers for display only.
            Columns.Add("SecondaryQuantity", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SecondaryQuantity",
                HeaderText = "مقدار فرعی",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Format = "N0"
                }
            });

            Columns.Add("ItemSecondaryUnitName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemSecondaryUnitName",
                HeaderText = "واحد فرعی",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // No column here sets ReadOnly, so editing is left to whatever the base control or the
            // grid allows.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
        }

        /// <summary>
        /// With StandardTab false, Tab moves from cell to cell inside the grid rather than leaving
        /// it for the next control. CellSelect lets one cell be selected alone rather than a whole
        /// row.
        /// </summary>
        protected override void SetGridProperties()
        {
            Grid.StandardTab = false;
            Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
    }
}
