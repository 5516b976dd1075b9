namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    public partial class ucDescriptionFormulaList : ucBaseGenericEntityList<DescriptionFormula>
    {
        protected override void SetGridColumns()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Business.Shared.IInventoryService inventoryService = Infrastructure.DependencyInjection.Controller.GetService<Business.Shared.IInventoryService>();
                _inventories = inventoryService.GetAll();
            }

            Columns.Add("ItemName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "ItemName", HeaderText = "ماده اولیه", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
            Columns.Add("Inventory", new DataGridViewComboBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "SourceInventoryId", HeaderText = "انبار", DefaultCellStyle = new DataGridViewCellStyle(), DataSource = _inventories, DisplayMember = "Name", ValueMember = "Id", DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing});
            Columns.Add("PrimaryQuantity", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "PrimaryQuantity", HeaderText = "مقدار اصلی", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("PrimaryUnitName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "ItemPrimaryUnitName", HeaderText = "واحد اصلی", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
            Columns.Add("SecondaryQuantity", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "SecondaryQuantity", HeaderText = "مقدارفرعی", DefaultCellStyle = new DataGridViewCellStyle() });
            Columns.Add("SecondaryUnitName", new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = "ItemSecondaryUnitName", HeaderText = "واحد فرعی", DefaultCellStyle = new DataGridViewCellStyle(), ReadOnly = true });
        }

        protected override void SetGridProperties()
        {
        }
    }
}
