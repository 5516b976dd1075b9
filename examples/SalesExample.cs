using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.UserInterface.WinForms.ManagementControls;

namespace Examples
{
    /// <summary>
    /// 088: bank POS devices, company cards and ceremony types, each a list with add/edit/delete.
    /// </summary>
    static class SalesExample
    {
        public static Form Create()
        {
            // Security is initialized ahead of Sales, each data initializer before its business
            // one, after Main has already bound the connection string.
            new Zennenex.POS.Security.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Security.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.Sales.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.Sales.Business.ModuleInitializer()).Initialize();

            var form = new Form { Text = "088 Sales", Width = 600, Height = 400 };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var bankPos = new ucBankPosManagement { Dock = DockStyle.Fill };
            var companyCards = new ucCompanyCardManagement { Dock = DockStyle.Fill };
            var ceremonyTypes = new ucCeremonyTypeManagement { Dock = DockStyle.Fill };
            tabs.TabPages.Add(new TabPage("کارتخوان") { Controls = { bankPos } });
            tabs.TabPages.Add(new TabPage("کارت شرکتی") { Controls = { companyCards } });
            tabs.TabPages.Add(new TabPage("نوع مراسم") { Controls = { ceremonyTypes } });
            form.Controls.Add(tabs);
            // The lists are filled on Load, once Application.Run shows the form, not while Create
            // builds it.
            form.Load += (s, e) => { bankPos.Initialize(); companyCards.Initialize(); ceremonyTypes.Initialize(); };
            return form;
        }
    }
}
