/*
 * Shows inventory items in a grid built on the shared generic entity list, with two visible text
 * columns and four hidden ones. SetGridProperties fetches inventories and item categories from
 * services resolved through Controller, skipping this in the designer. SetGridColumns binds the
 * two combo box columns to those lists so that stored ids can be shown as names. The rows
 * themselves are not loaded by this class.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Zennenex.Infrastructure;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.Model.SettingController.EntityModels;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews 
{
    public class ucItemList : ucGenericEntityList<Item>
    {
        /// <summary>
        /// Lookup lists read by the combo box columns; both stay null until SetGridProperties runs
        /// outside the designer.
        /// </summary>
        List<ItemCategory> _itemcategoreis;
        List<Model.Inventory> _inventories; 

        protected override void SetGridColumns()
        {
            // Only Id and Name are left visible; Name fills whatever width the auto-sized Id
            // column leaves.
            this.Columns.Add("Id", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Id",
                HeaderText = "کد",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly =true
            });

            this.Columns.Add("Name",  new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle(),
                ReadOnly = true
            });

            // DataSource takes the list the field holds at this moment, so a later reassignment of
            // _inventories is not seen, and the lists must be loaded before the columns are built.
            // With ValueMember Id and DisplayMember Name, a cell holding an inventory's Id shows
            // that inventory's Name. DisplayStyle Nothing draws no dropdown button.
            this.Columns.Add("BaseInventory", new DataGridViewComboBoxColumn
            {

                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "BaseInventory",
                HeaderText = "انبار",
                DefaultCellStyle = new DataGridViewCellStyle(),
                DataSource = this._inventories,
                DisplayMember = "Name",
                ValueMember = "Id",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                Visible = false

            });

            // Bound the same way as the inventory column, but to the category list and marked
            // read-only.
            this.Columns.Add("ItemCategory", new DataGridViewComboBoxColumn
            {

                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "ItemCategory",
                HeaderText = "رسته مواد اولیه",
                DefaultCellStyle = new DataGridViewCellStyle(),
                DataSource = this._itemcategoreis,
                DisplayMember = "Name",
                ValueMember = "Id",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                Visible = false,
                ReadOnly = true

            });

            this.Columns.Add("IsActive", new DataGridViewCheckBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "IsActive",
                HeaderText = "فعال",
                DefaultCellStyle = new DataGridViewCellStyle(),
                Visible = false,
                ReadOnly = true
            });

            this.Columns.Add("Descriptions", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle(),
                Visible = false,
                ReadOnly = true
            });
        }

        protected override void SetGridProperties()
        {
            // In the designer no service is resolved, so both lists stay null and the combo
            // columns get no data source.
            if (!(System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                   IInventoryService inventtoryservice = Controller.GetService<IInventoryService>();
                _inventories = inventtoryservice.GetAll(); 
           
            }



            if (!(System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                IItemCategoryService service = Controller.GetService<IItemCategoryService>();
                _itemcategoreis = service.GetAll();

            }
        
        
        
        }

        // Filled by the control that holds the list, as the other entity lists are.
        public override void LoadItems()
        {
        }
    }
}
