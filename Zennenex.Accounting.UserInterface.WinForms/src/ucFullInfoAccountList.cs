/*
 * Lists FullInfoAccount entities in the generic entity grid, showing each one's Code and Name in
 * two bound text columns; the grid-property hook adds no settings of its own, and items arrive
 * from outside rather than being loaded here.
 */
using System.Windows.Forms;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Accounting.Business;
using Zennenex.Infrastructure.UserInterface.WinForms;

namespace Zennenex.Accounting.UserInterface.WinForms.ListViews
{
    public class ucFullInfoAccountList : ucGenericEntityList<FullInfoAccount>
    {
        protected override void SetGridProperties()
        {
        }

        protected override void SetGridColumns()
        {
            // Code sizes to its widest cell, so Name, set to Fill, takes whatever width remains.
            Columns.Add("Code", new DataGridViewTextBoxColumn() { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "Code", HeaderText = "کد حساب", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("Name", new DataGridViewTextBoxColumn() { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Name", HeaderText = "نام حساب", DefaultCellStyle = new DataGridViewCellStyle() });
        }

        // Filled by the control that holds the list, as the other entity lists are.
        public override void LoadItems()
        {
        }
    }
}
