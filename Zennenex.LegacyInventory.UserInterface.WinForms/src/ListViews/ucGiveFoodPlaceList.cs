/*
 * Sets up a read-only grid for GiveFoodPlace records with four columns: id, name, printer name and
 * type name. Every column sets ReadOnly = true, so cells in this list can't be edited.
 */
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucGiveFoodPlaceList : ucBaseGenericEntityList<GiveFoodPlace>
    {
        /// <summary>
        /// Left empty, so this list sets no grid properties of its own.
        /// </summary>
        protected override void SetGridProperties()
        {

        }

        protected override void SetGridColumns()
        {
            // The Id column is shown and made read-only, so the key can be seen but not edited in
            // the grid.
            Columns.Add("Id", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Id",
                HeaderText = "کد",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });


            // Name is the only Fill column, so it takes the spare width, while the other three are
            // sized to their content.
            Columns.Add("Name", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });

            Columns.Add("PrinterName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "PrinterName",
                HeaderText = "مسیر پرینتر",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });

            Columns.Add("GiveFoodPlaceTypeName", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "GiveFoodPlaceTypeName",
                HeaderText = "نوع ",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });
        }
    }
}
