namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    public class ucUnitRelationList : ucBaseGenericEntityList<UnitRelation>
    {
        protected override void SetGridColumns()
        {
            Columns.Add("Id", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Id", HeaderText = "کد", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true, Visible = false });
            Columns.Add("Name", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Name", HeaderText = " نام ", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true, Visible = false });
            Columns.Add("PrimaryUnitName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "PrimaryUnitName", HeaderText = "واحد اصلی ", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
            Columns.Add("SecondaryUnitName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "SecondaryUnitName", HeaderText = "واحد فرعی", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
            Columns.Add("Relation", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Relation", HeaderText = "رابطه", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
        }

        protected override void SetGridProperties()
        {
        }
    }
}
