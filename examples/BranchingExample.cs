using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Branching.UserInterface.WinForms.ComboBoxSelectors;

namespace Examples
{
    /// <summary>
    /// 025: the branch picker, filled from IBranchService.
    /// </summary>
    static class BranchingExample
    {
        public static Form Create()
        {
            new Zennenex.POS.Branching.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Branching.Business.ModuleInitializer()).Initialize();

            var form = new Form { Text = "025 Branch", Width = 360, Height = 120 };
            form.Controls.Add(new BranchComboBoxSelector { Dock = DockStyle.Top });
            // Controls docked to Top stack in reverse order of adding, so this label, added last,
            // appears above the selector.
            form.Controls.Add(new Label { Text = "شعبه", Dock = DockStyle.Top });
            return form;
        }
    }
}
