/*
 * Sets up the grid columns used to list CostFactureContainerItem rows on top of the generic entity
 * list base. Eight text columns are added in a fixed order, and each column's key matches the
 * property it is bound to. All columns size to their content except the description column, which
 * fills the remaining width. SetGridProperties adds no grid settings of its own.
 */
using System.Windows.Forms;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.LegacyInventory.Business.Shared;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucCostFactureContainerItemList : ucBaseGenericEntityList<CostFactureContainerItem>
    {
        /// <summary>
        /// Columns appear left to right in the order they are added, and each key string is how
        /// other code finds the column in Columns; renaming a key without its DataPropertyName
        /// breaks that match.
        /// </summary>
        protected override void SetGridColumns()
        {
            Columns.Add("RowNumber", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "RowNumber",
                HeaderText = "ردیف",
                DefaultCellStyle = new DataGridViewCellStyle()
                 {
                 }
            });

            Columns.Add("ItemName", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "ItemName",
                HeaderText = "ماده اولیه",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });

            Columns.Add("InventoryName", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "InventoryName",
                HeaderText = "انبار",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });

            // The quantity columns come in pairs: each quantity is followed by the name of its
            // unit, first for the primary unit and then for the secondary unit.
            Columns.Add("PrimaryQuantity", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "PrimaryQuantity",
                HeaderText = "مقدار اصلی",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });

            Columns.Add("ItemPrimaryUnitName", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "ItemPrimaryUnitName",
                HeaderText = "واحد اصلی",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });

            Columns.Add("SecondaryQuantity", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "SecondaryQuantity",
                HeaderText = "مقدار فرعی",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });

            Columns.Add("ItemSecondaryUnitName", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "ItemSecondaryUnitName",
                HeaderText = "واحد فرعی",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });

            // Fill mode gives this column whatever width is left after the AllCells columns have
            // sized to their content, so long descriptions take up the slack.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,

                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });
        }

        /// <summary>
        /// Empty override: the list gets no extra grid configuration here.
        /// </summary>
        protected override void SetGridProperties()
        {

        }

    }
}
