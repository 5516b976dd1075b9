/*
 * Sets up the grid columns for a list of CostFacture records. Each of the eight columns is bound
 * by property name to a CostFacture property: serial number, date, cost account, the inventory and
 * accounting saved flags with their dates, and descriptions. Columns is a member of the base
 * generic list control, and SetGridProperties adds nothing here.
 */
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucCostFactureList : ucBaseGenericEntityList<CostFacture>
    {
        protected override void SetGridColumns()
        {
            // Each DataPropertyName must match a public property of CostFacture exactly, because
            // the binding is by string and a misspelt name cannot be caught at compile time.
            Columns.Add("SerialNumber", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SerialNumber",
                HeaderText = "شماره فاکتور",
                DefaultCellStyle = new DataGridViewCellStyle(),

            });

            // Bound to the already formatted DateString property, and no Format is set, so the
            // cell shows that text exactly as the entity gives it.
            Columns.Add("DateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DateString",
                HeaderText = "تاریخ فاکتور",
                DefaultCellStyle = new DataGridViewCellStyle(),

            });

            Columns.Add("CostAccountName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "CostAccountName",
                HeaderText = "حساب هزینه",
                DefaultCellStyle = new DataGridViewCellStyle()
            });


            // A check-box column shows IsInventorySaved as a box, and MiddleCenter places the box
            // in the middle of its cell.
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


            // Fill gives Descriptions whatever width remains after the AllCells columns are sized,
            // so it is the one column whose width follows the control's width.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
        }

        /// <summary>
        /// Left empty, so this list sets no grid properties of its own.
        /// </summary>
        protected override void SetGridProperties()
        {

        }
    }
}
