using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.UserInterface.WinForms.ListViews;
using Zennenex.LegacyInventory.UserInterface.WinForms.ManagementControls;

namespace Examples
{
    /// <summary>
    /// 057: purchase invoices and their rows (add/edit/delete: frmPurchaseFacture, frmPurchaseFactureContainer),
    /// return and cost invoices, exit assignments and the master lists, one tab each, each filled from its
    /// service, with the modules 057's ZennenexModuleInitializer joins.
    /// </summary>
    static class InventoryExample
    {
        public static Form Create()
        {
            new Zennenex.Accounting.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.Accounting.Business.ModuleInitializer()).Initialize();
            new Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.BaseInventory.Business.ModuleInitializer()).Initialize();
            new Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.LegacyInventory.Business.ModuleInitializer()).Initialize();

            var form = new Form { Text = "057 Inventory", Width = 1000, Height = 700 };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            form.Controls.Add(tabs);
            // The tabs are built on Load rather than in Create, so nothing is read from SQL Server
            // until the form is shown.
            form.Load += (s, e) =>
            {
                // The purchase invoice screens fill themselves through Initialize, while the list
                // tabs are given their rows here.
                Tab(tabs, "فاکتور خرید", () => new ucPurchaseFactureManagement(), c => c.Initialize());
                Tab(tabs, "اقلام فاکتور خرید", () => new ucPurchaseFactureContainerManagement(), c => c.Initialize());
                Tab(tabs, "برگشت از خرید", () => new ucReturnPurchaseFactureList(), c => c.Items = Rows(Controller.GetService<IReturnPurchaseFactureService>().GetAll()));
                Tab(tabs, "فاکتور هزینه", () => new ucCostFactureList(), c => c.Items = Rows(Controller.GetService<ICostFactureService>().GetAll()));
                Tab(tabs, "حواله خروج", () => new ucExitAssignmentList(), c => c.Items = Rows(Controller.GetService<IExitAssignmentService>().GetAll()));
                Tab(tabs, "حواله مصرفی", () => new ucUtilizableExitAssignmentList(), c => c.Items = Rows(Controller.GetService<IUtilizableExitAssignmentService>().GetAll()));
                Tab(tabs, "منو", () => new ucMenuList(), c => c.Items = Rows(Controller.GetService<IMenuService>().GetAll()));
                Tab(tabs, "گروه کالا", () => new ucWareGroupList(), c => c.Items = Rows(Controller.GetService<IWareGroupService>().GetAll()));
                Tab(tabs, "محل تحویل غذا", () => new ucGiveFoodPlaceList(), c => c.Items = Rows(Controller.GetService<IGiveFoodPlaceService>().GetAll()));
                // The two formula lists read the warehouses while they are built; their rows are a ware's.
                Tab(tabs, "فرمول کالا", () => new ucWareFormulaList(), c => { });
                Tab(tabs, "فرمول توضیحات", () => new ucDescriptionFormulaList(), c => { });
                Tab(tabs, "انبار", () => new ucInventoryList(), c => c.Items = Rows(Controller.GetService<IInventoryService>().GetAll()));
                Tab(tabs, "واحد", () => new ucUnitList(), c => c.Items = Rows(Controller.GetService<IUnitService>().GetAll()));
            };
            return form;
        }

        // Each control reads its rows from SQL Server, which may not be there: the error is printed and the
        // next tab is built.
        static void Tab<TControl>(TabControl tabs, string title, Func<TControl> create, Action<TControl> read) where TControl : Control
        {
            var page = new TabPage(title);
            tabs.TabPages.Add(page);
            try
            {
                // If create or read fails, the page stays in place, either empty or with a control
                // that has no rows, so the tab order always matches the calls.
                TControl control = create();
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
                read(control);
            }
            catch (Exception ex)
            {
                // GetBaseException reports the innermost cause, such as the SQL error beneath a
                // wrapping exception.
                Console.WriteLine("ERROR " + typeof(TControl).Name + ": " + ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Copies the service's list into a new collection. A null list makes the constructor
        /// throw, which Tab catches.
        /// </summary>
        static ObservableCollection<T> Rows<T>(List<T> items)
        {
            return new ObservableCollection<T>(items);
        }
    }
}
