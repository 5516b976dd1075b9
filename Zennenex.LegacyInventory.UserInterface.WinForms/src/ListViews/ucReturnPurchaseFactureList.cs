/*
 * Builds the grid columns for a list of ReturnPurchaseFacture entities, binding each column by
 * DataPropertyName. Besides its own serial number and date, it shows the PurchaseFactureId it
 * refers to and the BuyerAccountId, both as raw values in text columns. Three status flags appear
 * as centred check boxes, each followed by its date string, and the description column fills the
 * remaining width. SetGridProperties changes nothing, so the grid keeps the base or default
 * settings.
 */
using System.Windows.Forms;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;



namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews {
    public class ucReturnPurchaseFactureList : ucBaseGenericEntityList<ReturnPurchaseFacture> {
        protected override void SetGridColumns() {
            Columns.Add("SerialNumber", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SerialNumber",
                HeaderText = "شماره فاکتور",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // Shows the stored PurchaseFactureId as text, not the serial number of the
            // PurchaseFacture it points to.
            Columns.Add("PurchaseFactureId", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PurchaseFactureId",
                HeaderText = "شماره فاکتور خرید",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            Columns.Add("DateString", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DateString",
                HeaderText = "تاریخ فاکتور",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // Bound to BuyerAccountId and shown as its raw value, because this is a text column
            // with no lookup list.
            Columns.Add("BuyerAccountId", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "BuyerAccountId",
                HeaderText = "فروشنده",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // A check box column for a flag property. MiddleCenter centres the box, and the
            // inventory save date string comes right after it.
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
            // The accounting flag uses the same centred check box and is followed by its own date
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
            // The paid-off flag comes last of the three flag columns, followed by its payoff date
            // string.
            Columns.Add("IsPaidOff", new DataGridViewCheckBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsPaidOff",
                HeaderText = "تسویه شده",
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter }
            });
            // The binding looks up the property named PayoffDateString on ReturnPurchaseFacture,
            // so this name must match that property.
            Columns.Add("PayoffDateString", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PayoffDateString",
                HeaderText = "تاریخ تسویه",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
            // Fill lets the description column take whatever width the AllCells columns leave.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
            });
        }
        /// <summary>
        /// An empty override: no grid-level settings are applied for this list.
        /// </summary>
        protected override void SetGridProperties() {
        }
    }
}
