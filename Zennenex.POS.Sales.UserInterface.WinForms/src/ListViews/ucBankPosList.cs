/*
 * Defines the grid columns for a list of BankPos entities. SetGridColumns overrides the generic
 * base list and adds six columns, each bound through DataPropertyName to a BankPos property.
 * SetGridProperties is left empty, so this list adds no grid settings of its own.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Sales.EntityModels;
using System.Windows.Forms;

namespace Zennenex.POS.Sales.UserInterface.WinForms.ListViews
{
    public class ucBankPosList : ucBaseGenericEntityList<BankPos>
    {
        protected override void SetGridColumns()
        {
            // Each column is added under a key equal to its DataPropertyName, so a column can be
            // looked up by the name of the property it shows. AllCells sizes the column to its
            // widest cell, header included.
            base.Columns.Add("Id", new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "Id",
                    HeaderText = "کد",
                    DefaultCellStyle = new DataGridViewCellStyle()
                });

            base.Columns.Add("Name", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Name",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // Check box columns show DeviceIsAvailable and Status as ticks. Only these two centre
            // their cells; the text columns keep a default style.
            base.Columns.Add("DeviceIsAvailable", new DataGridViewCheckBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DeviceIsAvailable",
                HeaderText = "کارت خوان",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            });

            base.Columns.Add("Status", new DataGridViewCheckBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Status",
                HeaderText = "فعال",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            });

            base.Columns.Add("DeviceIpAddress", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "DeviceIpAddress",
                HeaderText = "آدرس کارت خوان",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // Descriptions is the only Fill column, so it takes the width left after the five
            // AllCells columns. A second Fill column would share that space with it.
            base.Columns.Add("Descriptions", new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
        }

        /// <summary>
        /// Intentionally empty: no extra grid properties are applied here.
        /// </summary>
        protected override void SetGridProperties()
        {
        }
    }
}
