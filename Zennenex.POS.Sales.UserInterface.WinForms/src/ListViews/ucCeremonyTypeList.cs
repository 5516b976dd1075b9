/*
 * Lays out the grid of a list control for ReservationCermonyType entities by overriding the
 * generic base list's column and property hooks, binding two text columns to the entity's Id and
 * Name.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Sales.EntityModels;
using System.Windows.Forms;

namespace Zennenex.POS.Sales.UserInterface.WinForms.ListViews
{
    public class ucCeremonyTypeList : ucBaseGenericEntityList<ReservationCermonyType>
    {
        protected override void SetGridColumns()
        {
            // The column's key and DataPropertyName both match the entity property, and AllCells
            // sizes it to its widest value.
            Columns.Add("Id", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Id",
                HeaderText = "کد",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
                        
            // Fill lets Name take whatever width Id leaves.
            Columns.Add("Name", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
        }

        /// <summary>
        /// Adds no grid settings beyond the base class's.
        /// </summary>
        protected override void SetGridProperties()
        {

        }
    }
}
