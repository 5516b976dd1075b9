/*
 * Lays out the grid of a list control for CompanyCard entities by overriding the generic base
 * list's hooks, binding text columns to Id, Name and Descriptions.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using System.Windows.Forms;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.UserInterface.WinForms.ListViews
{
    public class ucCompanyCardList : ucBaseGenericEntityList<CompanyCard>
    {
        protected override void SetGridColumns()
        {
            // Each DataPropertyName must match a CompanyCard property name exactly, or that column
            // shows empty cells.
            Columns.Add("Id", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Id",
                HeaderText = "کد",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // Name also sizes to its content, unlike the ceremony-type list, where Name fills the
            // row.
            Columns.Add("Name", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = "Name",
                HeaderText = "نام",
                DefaultCellStyle = new DataGridViewCellStyle()
            });

            // Descriptions is the only Fill column, so it absorbs the remaining width.
            Columns.Add("Descriptions", new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Descriptions",
                HeaderText = "توضیحات",
                DefaultCellStyle = new DataGridViewCellStyle()
            });
        }

        /// <summary>
        /// Adds no grid settings beyond the base class's.
        /// </summary>
        protected override void SetGridProperties()
        {

        }
    }
}
