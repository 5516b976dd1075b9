namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    public class ucUnitList : ucBaseGenericEntityList<Unit>
    {
        protected override void SetGridColumns()
        {
            Columns.Add("Id", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "Id", HeaderText = "کد", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
            Columns.Add("Name", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Name", HeaderText = " نام ", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
        }

        protected override void SetGridProperties()
        {
        }
    }
}
