/*
 * Console-side table operations: reading tables, rotating a table's token, moving invoices between
 * tables and publishing the resulting states, editing drivers, and pointing invoices at an output
 * id. Each method resolves its service or repository from the DI Controller on each call. Any
 * failure is rethrown as an ApplicationException carrying only the message, with no logging here.
 */
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.BusinessLogic.Console.Saloon
{
    public class Table
    {
        public Table()
        {

        }
        public List<Model.Saloon.EntityModels.Table> GetAll()
        {
            try
            {
                return Infrastructure.DependencyInjection.Controller.GetService<ITableService>().GetAll();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        public Model.Saloon.EntityModels.Table GetTableByTableId(int tableId)
        {
            try
            {
                ITableService serviceTable = Infrastructure.DependencyInjection.Controller.GetService<ITableService>();
                // Loads every table with its TableCategory and filters in memory, returning null
                // when no table has that id.
                return serviceTable.GetAll(new string[] { "TableCategory" }).Where(a => a.Id == tableId).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        
        /// <summary>
        /// A new token for the table, so a handheld holding the old one can no longer order on it.
        /// </summary>
        public static Guid ChangeTableToken(int tableId)
        {
            try
            {
                // Calls ITableRepository directly rather than a service, and returns the Guid the
                // repository produces.
                return Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Saloon.Data.Shared.ITableRepository>().ChangeTableToken(tableId);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Moves each invoice to the table; the procedure recomputes the states of both tables,
        /// which are sent on the table-status exchange as a save sends them.
        /// </summary>
        public static void ChangeTableOfFacture(List<Model.Sales.EntityModels.Facture> invoices, int tableId, bool updateFacture)
        {
            try
            {
                var serviceFacture = Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Sales.Business.Shared.IFactureService>();
                foreach (var f in invoices)
                {
                    // Each invoice is moved on its own, and its resulting table states are
                    // published before the next one; the last argument to the service is always
                    // false here.
                    Invoice.Invoice.FacturePublishTableStatus(f, serviceFacture.ChangeTableOfFacture(f.Id, tableId, updateFacture, false));
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public void UpdateChange(List<Driver> model)
        {
            try
            {
                var driverService = Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Delivery.Business.Shared.IDriverService>();
                foreach (var driver in model)
                {
                    // Same loop as Saloon.UpdateChangeDriver, but without logging.
                    driverService.Edit(driver);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        
        public void AssignInvoicesToTable(List<Model.Sales.EntityModels.Facture> invoices, int driverId)
        {
            try
            {
                var serviceFacture = Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Sales.Business.Shared.IFactureService>();
                foreach (var f in invoices)
                {
                    // FactureOutputId is the field GetTableInvoices filters on, so this decides
                    // which table an invoice is listed under. Unlike ChangeTableOfFacture, this
                    // only edits the invoice and publishes no table status.
                    f.FactureOutputId = driverId;
                    serviceFacture.Edit(f);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
