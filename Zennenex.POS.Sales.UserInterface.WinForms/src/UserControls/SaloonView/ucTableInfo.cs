using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

namespace Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView
{
    /// <summary>
    /// One table of the saloon view: its name, and its invoice's price while it is busy.
    /// </summary>
    public class ucTableInfo : ucTableInfoMiddle, IBaseGenericSelectableEntityHandler
    {
        private Label lblName = new Label { Dock = DockStyle.Top, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private Label lblState = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public ucTableInfo()
        {
            Controls.Add(lblState);
            Controls.Add(lblName);
        }

        public void ShowData()
        {
            lblName.Text = Entity == null ? "" : Entity.TableName;
            lblState.Text = Entity == null || !Entity.IsBusy ? "آزاد" : string.Format("{0:N0}", Entity.TotalPrice);
        }
    }
}
