/*
 * Builds the grid columns for a list of PurchaseFacture entities, binding each column by
 * DataPropertyName to the property of that name. It shows the serial number, the dates through the
 * *DateString properties and the raw seller account id. Three status flags appear as check boxes,
 * each followed by its matching date string, and a description column fills the remaining width.
 * SetGridProperties is left empty, so the grid keeps whatever settings the base class or the
 * control defaults give it.
 */
using System.Windows.Forms;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;



namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucPurchaseFactureList : ucBaseGenericEntityList<PurchaseFacture> {
        protected override void SetGridColumns() {
            Columns.Add("SerialNumber", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SerialNumber",
                HeaderText = "شماره فاکتور",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            Columns.Add("DateString", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DateString",
                HeaderText = "تاریخ فاکتور",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // A plain text column, so the stored SellerAccountId value is shown as it is rather
            // than being looked up as an account name.
            Columns.Add("SellerAccountId", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SellerAccountId",
                HeaderText = "فروشنده",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            // A check box column bound to a flag property. MiddleCenter centres the box in its
            // cell, and the date string column that follows sits next to its flag.
            Columns.Add("IsInventorySaved", new DataGridViewCheckBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsInventorySaved",
                HeaderText = "ثبت انبار",
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter }
            });
            Columns.Add("InventorySaveDateString", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "InventorySaveDateString",
                HeaderText = "تاریخ ثبت انبار",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // Has the same layout as the inventory flag: a centred check box followed by its date
            // string.
            Columns.Add("IsAccountingSaved", new DataGridViewCheckBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsAccountingSaved",
                HeaderText = "ثبت حسابداری",
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter }
            });
            Columns.Add("AccountingSaveDateString", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "AccountingSaveDateString",
                HeaderText = "تاریخ ثبت حسابداری",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // The paid-off flag and its date string complete the three flag and date pairs.
            Columns.Add("IsPaidOff", new DataGridViewCheckBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsPaidOff",
                HeaderText = "تسویه شده",
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter }
            });
            Columns.Add("PayOffDateString", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PayOffDateString",
                HeaderText = "تاریخ تسویه",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // Fill makes this the only column that stretches; every other column sizes to its
            // content.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
        }
        /// <summary>
        /// An empty override, so no grid-level settings change here, unlike the container list,
        /// which turns off StandardTab and uses cell selection.
        /// </summary>
        protected override void SetGridProperties() {
        }
    }
}
