/*
 * Lists MenuContainer rows with name, category and two price columns. At run time
 * SetGridProperties loads every ware category from IWareCategoryService into a field.
 * SetGridColumns then uses that field as the data source of a hidden combo column. The combo
 * column only gets categories if SetGridProperties has already filled the field by the time
 * SetGridColumns runs. LoadItems is overridden with an empty body.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    public class ucMenuContainerList : ucGenericEntityList<MenuContainer>
    {
        /// <summary>
        /// Null until SetGridProperties runs at run time, and it stays null in the designer.
        /// </summary>
        private List<WareCategory> _wareCategoreis;
        public override void LoadItems()
        {
        }

        protected override void SetGridProperties()
        {
            // In the Visual Studio designer, the method returns before resolving a service or
            // querying categories.
            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            IWareCategoryService service = Zennenex.Infrastructure.DependencyInjection.Controller.GetService<IWareCategoryService>();
            _wareCategoreis = service.GetAll();
        }

        protected override void SetGridColumns()
        {
            Columns.Add("WareName", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,

                DataPropertyName = "WareName",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle()
                 {
                 }
            });

            // The combo column matches the bound value against category Id and would show the
            // category Name. It is hidden and read-only, and DisplayStyle Nothing draws no
            // drop-down button.
            Columns.Add("WareCategoryName", new DataGridViewComboBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                DataPropertyName = "WareCategoryName",
                HeaderText = "رسته",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                },
                DataSource = _wareCategoreis,
                DisplayMember = "Name",
                ValueMember = "Id",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                Visible = false,
                ReadOnly = true,
            });

            Columns.Add("Price", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,

                DataPropertyName = "Price",
                HeaderText = "قیمت",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });

            // A second price column sits beside Price and is bound to Price2.
            Columns.Add("Price2", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,

                DataPropertyName = "Price2",
                HeaderText = "قیمت2",
                DefaultCellStyle = new DataGridViewCellStyle()
                {
                }
            });
        }
    }
}
