/*
 * Sets up the grid columns for a list of ExitAssignment records. Nine columns are each bound by
 * property name to an ExitAssignment property: serial number, date, source and destination
 * inventory names, the inventory and accounting saved flags with their dates, and descriptions.
 * Apart from the two inventory-name columns in place of a cost account, the layout matches the
 * cost facture list, so a change to the shared columns may need to be made in both.
 */
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucExitAssignmentList : ucBaseGenericEntityList<ExitAssignment>
    {
        protected override void SetGridColumns()
        {
            // The column name and DataPropertyName are kept the same, so code can find a column by
            // the name of the property it shows.
            Columns.Add("SerialNumber", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SerialNumber",
                HeaderText = "شماره حواله",
                DefaultCellStyle = new DataGridViewCellStyle(),

            });

            Columns.Add("DateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DateString",
                HeaderText = "تاریخ حواله",
                DefaultCellStyle = new DataGridViewCellStyle(),

            });

            // Shows a name property of the entity, not an id, so the grid needs no lookup or combo
            // box to turn it into readable text.
            Columns.Add("SourceInventoryName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SourceInventoryName",
                HeaderText = "انبار مبداء",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // The destination inventory sits next to the source inventory column, so the two names
            // are read side by side.
            Columns.Add("DestinationInventoryName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DestinationInventoryName",
                HeaderText = "انبار مقصد",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // The check box is centred by MiddleCenter, and AllCells sizing makes the column only
            // as wide as its header or widest cell.
            Columns.Add("IsInventorySaved", new DataGridViewCheckBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsInventorySaved",
                HeaderText = "ثبت انبار",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            });

            Columns.Add("InventorySaveDateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "InventorySaveDateString",
                HeaderText = "تاریخ ثبت انبار",
                DefaultCellStyle = new DataGridViewCellStyle()
            });


            // The accounting flag uses the same check-box layout as the inventory flag, and each
            // flag is followed by the column for its own save date.
            Columns.Add("IsAccountingSaved", new DataGridViewCheckBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsAccountingSaved",
                HeaderText = "ثبت حسابداری",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            });

            Columns.Add("AccountingSaveDateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "AccountingSaveDateString",
                HeaderText = "تاریخ ثبت حسابداری",
                DefaultCellStyle = new DataGridViewCellStyle()
            });


            // Fill makes Descriptions take the width left over after the AllCells columns, so long
            // text gets the spare room.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

        }

        /// <summary>
        /// Empty on purpose for this list: no grid-level settings are changed here.
        /// </summary>
        protected override void SetGridProperties()
        {

        }
    }
}
