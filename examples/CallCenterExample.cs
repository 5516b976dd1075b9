using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Client.UserControls;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ManagementControls;
using Zennenex.POS.SettingController.Business.Shared;

namespace Examples
{
    /// <summary>
    /// 065: a branch's pending call-center requests (accept, or reject with a reason: frmRejectRequest)
    /// and the call center's reject reasons (add/edit/delete: frmRejectReason), with the modules the
    /// call-center host's Initialize joins.
    /// </summary>
    static class CallCenterExample
    {
        public static Form Create()
        {
            new Zennenex.POS.CallCenter.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.CallCenter.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.Sales.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Sales.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.TempFactures.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.TempFactures.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.Members.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Members.Business.ModuleInitializer()).Initialize();
            new Zennenex.Accounting.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.Accounting.Business.ModuleInitializer()).Initialize();
            new Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.BaseInventory.Business.ModuleInitializer()).Initialize();
            new Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.LegacyInventory.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.Delivery.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Delivery.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.Branching.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Branching.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.Security.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Security.Business.ModuleInitializer()).Initialize();

            var form = new Form { Text = "065 Call center", Width = 1000, Height = 700 };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(new TabPage("درخواست های در انتظار"));
            tabs.TabPages.Add(new TabPage("دلایل برگشت سفارش"));
            form.Controls.Add(tabs);
            // Both screens are built on the settings in SQL Server: without them nothing is added.
            // Their constructors read them too (ucPendingRequests through its service, after starting
            // its 15 s refresh timer, which would then tick with no service); so they are read first.
            form.Load += (s, e) =>
            {
                var settings = Controller.GetService<ISettingControllerService>().GlobalSettings;
                tabs.TabPages[0].Controls.Add(new ucPendingRequests { Dock = DockStyle.Fill });
                var rejectReasons = new ucRejectReasonManagement { Dock = DockStyle.Fill };
                tabs.TabPages[1].Controls.Add(rejectReasons);
                rejectReasons.Initialize();
            };
            return form;
        }
    }
}
