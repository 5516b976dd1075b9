using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Security.UserInterface.WinForms.ComboBoxSelectors;

namespace Examples
{
    /// <summary>
    /// 092: the user, user-group and control-center user-group pickers.
    /// </summary>
    static class SecurityExample
    {
        public static Form Create()
        {
            new Zennenex.POS.Security.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Security.Business.ModuleInitializer()).Initialize();

            var form = new Form { Text = "092 Users", Width = 360, Height = 200 };
            // Top-docked controls added later sit higher, so they are added bottom-up: the user
            // label and picker end up at the top and the control-center picker at the bottom.
            form.Controls.Add(new ComboBoxUserGroupControlCenterSelector { Dock = DockStyle.Top });
            form.Controls.Add(new Label { Text = "گروه کاربری مرکز کنترل", Dock = DockStyle.Top });
            form.Controls.Add(new ComboBoxUserGroupSelector { Dock = DockStyle.Top });
            form.Controls.Add(new Label { Text = "گروه کاربری", Dock = DockStyle.Top });
            form.Controls.Add(new ComboBoxUser { Dock = DockStyle.Top });
            form.Controls.Add(new Label { Text = "کاربر", Dock = DockStyle.Top });
            return form;
        }
    }
}
