using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Delivery.UserInterface.WinForms.ManagementControls;

namespace Examples
{
    /// <summary>
    /// 072: the pager list with add/edit/delete (frmPager), shown to the signed-in user's permissions.
    /// </summary>
    static class PagersExample
    {
        public static Form Create()
        {
            new Zennenex.POS.Security.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Security.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.Saloon.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Saloon.Business.ModuleInitializer()).Initialize();

            var management = new ucPagerManagement { Dock = DockStyle.Fill };
            var form = new Form { Text = "072 Pagers", Width = 600, Height = 400 };
            form.Controls.Add(management);
            // Initialize waits for Load, so it runs only when the form is shown, after the
            // Security and Saloon modules are initialized.
            form.Load += (s, e) => management.Initialize();
            return form;
        }
    }
}
