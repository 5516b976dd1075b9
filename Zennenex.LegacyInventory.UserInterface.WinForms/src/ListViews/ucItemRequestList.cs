/*
 * Lays out the columns for a grid of item request entities, using the generic entity list base for
 * everything else. Its eight text columns bind by DataPropertyName to the request's branch, serial
 * number, status, description and four date properties. Status and all four dates are bound to
 * properties whose names end in String, so the grid shows text exactly as the entity formats it,
 * not raw values. None of these columns sets ReadOnly, so editability depends on the grid-level
 * settings. The property and load hooks are empty.
 */
using System.Linq.Expressions;
using Zennenex.Infrastructure.UserInterface.WinForms;
using System.Windows.Forms;
using Zennenex.Infrastructure;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Ninject;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucItemRequestList : ucGenericEntityList<ItemRequest>
    {
        #region Override Methods

        protected override void SetGridProperties()
        {
        }

        protected override void SetGridColumns()
        {
            // Every column gets its own fresh, empty cell style, so a later change to one column's
            // style does not affect the others.
            Columns.Add("BranchName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "BranchName",
                HeaderText = "شعبه",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            Columns.Add("SerialNumber", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "SerialNumber",
                HeaderText = "شماره سریال",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            Columns.Add("StatusString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "StatusString",
                HeaderText = "وضعیت",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            // Descriptions is the only Fill column. It stretches to use the remaining width, while
            // the other columns size to their content.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "شرح",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            // The date columns bind to string properties, so the grid sorts them as text and not
            // as dates.
            Columns.Add("CreateDateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "CreateDateString",
                HeaderText = "تاریخ ایجاد",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            Columns.Add("DateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DateString",
                HeaderText = "تاریخ تحویل",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            Columns.Add("AcceptDateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "AcceptDateString",
                HeaderText = "تاریخ تایید",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
            Columns.Add("DeliverDateString", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DeliverDateString",
                HeaderText = "تاریخ تحویل به شعبه",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
        }

        /// <summary>
        /// The body is empty, so loading rows is left to the base list or its caller.
        /// </summary>
        public override void LoadItems()
        {
        }
        #endregion
    }
}
