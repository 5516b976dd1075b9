namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.Windows.Forms;

    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    public class ucReturnPurchaseFactureContainerList : ucBaseGenericEntityList<ReturnPurchaseFactureContainer>
    {
        protected override void SetGridColumns()
        {
            Columns.Add("RowNumber", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "RowNumber", HeaderText = "ردیف", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("ItemName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "ItemName", HeaderText = "ماده اولیه", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("InventoryName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "InventoryName", HeaderText = "انبار", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("PrimaryQuantity", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "PrimaryQuantity", HeaderText = "مقدار اصلی", DefaultCellStyle = new DataGridViewCellStyle {Format = "N0"}});
            Columns.Add("ItemPrimaryUnitName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "ItemPrimaryUnitName", HeaderText = "واحد اصلی", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("SecondaryQuantity", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "SecondaryQuantity", HeaderText = "مقدار فرعی", DefaultCellStyle = new DataGridViewCellStyle {Format = "N0"}});
            Columns.Add("ItemSecondaryUnitName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "ItemSecondaryUnitName", HeaderText = "واحد فرعی", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("PrimaryUnitPrice", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "PrimaryUnitPrice", HeaderText = "فی", DefaultCellStyle = new DataGridViewCellStyle {Format = "N0"}});
            Columns.Add("Price", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "Price", HeaderText = "قیمت", DefaultCellStyle = new DataGridViewCellStyle {Format = "N0"}});
            Columns.Add("DiscountPrice", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "DiscountPrice", HeaderText = "کسر", DefaultCellStyle = new DataGridViewCellStyle {Format = "N0"}, Visible =  false});
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Descriptions", HeaderText = "توضیحات", DefaultCellStyle = new DataGridViewCellStyle()});
        }

        protected override void SetGridProperties()
        {
            Grid.StandardTab = false;
            Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
    }
}
