using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView
{
    /// <summary>
    /// One saloon of the saloon view: its name and how many of its tables are free.
    /// </summary>
    public class ucTableCategoryInfo : ucBaseGenericSelectableCotnrol<TableCategoryInfo>, IBaseGenericSelectableEntityHandler
    {
        private Label lblName = new Label { Dock = DockStyle.Top, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private Label lblTables = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public ucTableCategoryInfo()
        {
            // The Fill label is added first so the Top name label keeps its band and the count
            // fills the rest.
            Controls.Add(lblTables);
            Controls.Add(lblName);
        }

        public void ShowData()
        {
            lblName.Text = Entity == null ? "" : Entity.Name;
            // Shows free before total; for example, 3 free of 10 tables reads "3 / 10".
            lblTables.Text = Entity == null ? "" : string.Format("{0} / {1}", Entity.FreeTablesCount, Entity.TotalTablesCount);
        }
    }
}
