/*
 * Sets up the grid columns for a list of Pager entities, on top of the generic entity list base
 * control. SetGridColumns adds five columns, and each one binds through DataPropertyName to the
 * row property of the same name. SetGridProperties is overridden empty. The header texts are kept
 * as written in the code.
 */
namespace Zennenex.POS.Delivery.UserInterface.WinForms.ListViews
{
    using System.Windows.Forms;

    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
    using Zennenex.POS.Model.Saloon.EntityModels;

    /// <summary>
    /// The pager list entity.
    /// </summary>
    public class ucPagerList : ucBaseGenericEntityList<Pager>
    {
        /// <summary>
        /// The set grid columns.
        /// </summary>
        protected override void SetGridColumns()
        {
            // AllCells sizing widens the column to fit its header and every cell value, so the
            // width grows as rows are added.
            this.Columns.Add(
                "Id",
                new DataGridViewTextBoxColumn
                    {
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                        DataPropertyName = "Id",
                        HeaderText = "کد",
                        DefaultCellStyle = new DataGridViewCellStyle { }
                    });

            this.Columns.Add(
                "Name",
                new DataGridViewTextBoxColumn
                    {
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                        DataPropertyName = "Name",
                        HeaderText = "نام",
                        DefaultCellStyle = new DataGridViewCellStyle { }
                    });


            // The column binds to DriverCategoryName. If the bound objects have no property with
            // that name, the column stays blank rather than failing.
            this.Columns.Add(
                "DriverCategoryName",
                new DataGridViewTextBoxColumn
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "DriverCategoryName",
                    HeaderText = "گروه پیجر",
                    DefaultCellStyle = new DataGridViewCellStyle { }
                });



            // A check box column shows the IsActive value as a tick box instead of text.
            this.Columns.Add(
                "IsActive",
                new DataGridViewCheckBoxColumn
                    {
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                        DataPropertyName = "IsActive",
                        HeaderText = "فعال",
                        DefaultCellStyle = new DataGridViewCellStyle { }
                    });

            // Fill makes this the only column that stretches, so the descriptions take whatever
            // width the sized-to-content columns leave.
            this.Columns.Add(
                "Descriptions",
                new DataGridViewTextBoxColumn
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    DataPropertyName = "Descriptions",
                    HeaderText = "توضیحات",
                    DefaultCellStyle = new DataGridViewCellStyle { }
                });

        }

        /// <summary>
        /// Left empty, so the grid keeps whatever properties the base class sets.
        /// </summary>
        protected override void SetGridProperties()
        {
        }
    }
}
