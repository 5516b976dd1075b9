/*
 * Sets up a grid of menu entities with three read-only text columns: id, name and description. The
 * entity type is written with its full namespace because System.Windows.Forms, which is also
 * imported, has its own Menu class. Without the full name, the short name would be ambiguous.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucMenuList : ucGenericEntityList<Zennenex.POS.Model.LegacyInventory.EntityModels.Menu>
    {
        #region Override Methods

        protected override void SetGridProperties()
        {
        }

        protected override void SetGridColumns()
        {
            Columns.Add("Id", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Id",
                HeaderText = "کد",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });
            // Name and Description are both Fill columns. With equal default fill weights, they
            // split the leftover width evenly.
            Columns.Add("Name", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });
            Columns.Add("Description", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Description",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });
        }

        /// <summary>
        /// Left empty, so rows must be supplied by the base list or its caller.
        /// </summary>
        public override void LoadItems()
        {
        }

        #endregion
    }
}
