using System;
using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Utility;

namespace Examples
{
    /// <summary>
    /// Starts one back-office screen as 057's start does: connection string from the config, then each
    /// module's data and business initializers; `Examples.exe branching|security|pagers|sales|callcenter|inventory`.
    /// </summary>
    class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The screens load their rows from SQL Server, which may not be there: the error is printed.
            Application.ThreadException += (s, e) => Console.WriteLine("ERROR " + e.Exception.GetBaseException().Message);

            var provider = new ConnectionStringProvider();
            provider.SetConnectionString(ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound"));
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(provider);
            new Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.SettingController.Business.ModuleInitializer()).Initialize();

            string name = args.Length > 0 ? args[0] : "branching";
            Form form = name == "security" ? SecurityExample.Create() : name == "pagers" ? PagersExample.Create() : name == "sales" ? SalesExample.Create() : name == "callcenter" ? CallCenterExample.Create() : name == "inventory" ? InventoryExample.Create() : BranchingExample.Create();
            Application.Run(form);
        }
    }
}
