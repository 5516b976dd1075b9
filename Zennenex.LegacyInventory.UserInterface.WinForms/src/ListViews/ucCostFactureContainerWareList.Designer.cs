namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.Windows.Forms;

    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

    using Zennenex.POS.Model.LegacyInventory.EntityModels;
    using ListViews;

    public partial class ucCostFactureContainerWareList : ucBaseGenericEntityList<CostFactureContainerWare>
    {
        protected override void SetGridColumns()
        {
            Columns.Add("RowNumber", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "RowNumber", HeaderText = "ردیف", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("MenuName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "MenuName", HeaderText = "منو", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("WareName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "WareName", HeaderText = "محصول", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("Quantity", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "Quantity", HeaderText = "تعداد", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Descriptions", HeaderText = "توضیحات", DefaultCellStyle = new DataGridViewCellStyle() });
        }

        protected override void SetGridProperties()
        {
        }
    }
}
