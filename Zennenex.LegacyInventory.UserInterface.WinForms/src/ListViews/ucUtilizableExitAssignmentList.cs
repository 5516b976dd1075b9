/*
 * Builds the grid columns for a list of UtilizableExitAssignment entities, binding each column by
 * DataPropertyName. It shows the serial number, the date string and the CostAccountId as a raw
 * text value. Next come the inventory and accounting flags as centred check boxes, each followed
 * by its date string, and a description column that fills the leftover width. Unlike the two
 * facture lists it has no paid-off columns, and SetGridProperties leaves the grid settings
 * untouched.
 */
using System.Windows.Forms;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;



namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews {
    public class ucUtilizableExitAssignmentList : ucBaseGenericEntityList<UtilizableExitAssignment> {
        protected override void SetGridColumns() {
            Columns.Add("SerialNumber", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SerialNumber",
                HeaderText = "شماره حواله",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            Columns.Add("DateString", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DateString",
                HeaderText = "تاریخ حواله",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // CostAccountId is shown as the stored value in a text column, not resolved to an
            // account name.
            Columns.Add("CostAccountId", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "CostAccountId",
                HeaderText = "حساب هزینه",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            // A check box column for a flag property; MiddleCenter centres the box in the cell.
            Columns.Add("IsInventorySaved", new DataGridViewCheckBoxColumn{
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsInventorySaved",
                HeaderText = "ثبت انبار",
                DefaultCellStyle = new DataGridViewCellStyle{Alignment = DataGridViewContentAlignment.MiddleCenter}
            });
            Columns.Add("InventorySaveDateString", new DataGridViewTextBoxColumn{
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "InventorySaveDateString",
                HeaderText = "تاریخ ثبت انبار",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // The accounting flag pairs with the date string column that follows, just as the
            // inventory flag does.
            Columns.Add("IsAccountingSaved", new DataGridViewCheckBoxColumn{
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsAccountingSaved",
                HeaderText = "ثبت حسابداری",
                DefaultCellStyle = new DataGridViewCellStyle{Alignment = DataGridViewContentAlignment.MiddleCenter}
            });
            Columns.Add("AccountingSaveDateString", new DataGridViewTextBoxColumn{
            AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
            DataPropertyName = "AccountingSaveDateString",
            HeaderText = "تاریخ ثبت حسابداری",
            DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // Fill makes this the only column that stretches; the others size to their content.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
        }
        /// <summary>
        /// An empty override, so no grid-level settings are changed here.
        /// </summary>
        protected override void SetGridProperties() {
        }
    }
}
