/*
 * Sets up a read-only grid for WareGroup records with three columns: id, name and descriptions.
 * Every column sets ReadOnly = true, and SetGridProperties adds nothing.
 */
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucWareGroupList : ucBaseGenericEntityList<WareGroup>
    {
        protected override void SetGridColumns()
        {
            // The Id column is shown but can't be edited, so the key stays as loaded.
            Columns.Add("Id", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Id",
                HeaderText = "کد",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });


            // Here Name is the Fill column, while Descriptions is sized to its content. This is
            // the reverse of the cost facture and exit assignment lists.
            Columns.Add("Name", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });

            Columns.Add("Descriptions", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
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
