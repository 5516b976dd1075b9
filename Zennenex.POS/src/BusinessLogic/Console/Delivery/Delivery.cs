/*
 * Serves the delivery screens. It loads drivers and courier driver categories, attaches invoices
 * to a driver, updates a driver's output state, fetches courier delivery summaries and prints the
 * courier report. Each method resolves its service from Controller per call, or creates a
 * ReportManager for printing, and hands the work on. Some methods change the passed or loaded
 * objects before saving or returning them. Any exception is logged through log4net under "WPF-BLL"
 * and rethrown as an ApplicationException holding only the message.
 */
using log4net;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model.Sales.EntityModels;
using Facture = Zennenex.POS.Model.Sales.EntityModels.Facture;
using DriverCategoryEntity = Zennenex.POS.Model.Delivery.EntityModels.DriverCategory;
using Zennenex.POS.PrintController.Accounting.Reports;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.BusinessLogic.Console.Delivery
{
    public class Delivery
    {
        /// <summary>
        /// Read from Settings once, when the class is first used, and used to pick the log4net
        /// logger below.
        /// </summary>
        public static string LogAppenderName = Settings.LogAppenderName;
        readonly static ILog Logger = LogManager.GetLogger(LogAppenderName);

        public Delivery()
        {
        }


        public List<Driver> GetAll()
        {
            try
            {
                IDriverService driverServices = Controller.GetService<IDriverService>();
                return driverServices.GetAll();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns only Courier categories, sorted by name, each with its Drivers narrowed to
        /// active ones.
        /// </summary>
        public List<DriverCategoryEntity> GetAllDriverCategories()
        {
            try
            {
                IDriverCategoryService driverCategoryServices = Controller.GetService<IDriverCategoryService>();
                // The array names the Drivers collection, which the loop below then reads and
                // filters.
                var driverCategories = driverCategoryServices.GetAll(new[] { "Drivers" })
                .Where(c => c.DriverCategoryTypeId == (int)FactureOutputType.Courier)
                .OrderBy(c => c.Name)
                .ToList();
                foreach (var driverCategory in driverCategories)
                {
                    // Replaces the Drivers list on the returned category object itself rather than
                    // on a copy.
                    driverCategory.Drivers = driverCategory.Drivers.Where(d => d.IsActive == true).ToList();
                }
                return driverCategories;
            }
            catch (Exception ex)
            {

                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Sets the driver on every invoice and saves each invoice separately. An invoice already
        /// marked delivered keeps its original DeliverDate. One whose IsDelivered is not true is
        /// marked delivered with the current time.
        /// </summary>
        public static void AssignInvoicesToDriver(List<Facture> invoices, int driverId)
        {
            try
            {
                IFactureService factureService = Controller.GetService<IFactureService>();
                foreach (Facture invoice in invoices)
                {
                    invoice.FactureOutputId = driverId;
                    if (invoice.IsDelivered != true)
                    {
                        invoice.IsDelivered = true;
                        invoice.DeliverDate = DateTime.Now;
                    }
                    factureService.Edit(invoice);
                }
            }
            catch (Exception ex)
            {

                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The exclusion list and the assignment are both handled by the driver service in one
        /// call; nothing is changed here.
        /// </summary>
        public void AssignAllInvoicesToDriver(int driverId, List<int> notAssignInvoiceIdListToDriver)
        {
            try
            {
                IDriverService driversService = Controller.GetService<IDriverService>();
                driversService.AssignAllInvoicesToDriver(driverId, notAssignInvoiceIdListToDriver);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public void UpdateFactureOutputState(Driver driver)
        {
            try
            {
                IDriverService driversService = Controller.GetService<IDriverService>();
                // Only the driver's Id and FactureOutputState are sent, so other changes on the
                // Driver object are not saved by this call.
                driversService.UpdateFactureOutputState(driver.Id, driver.FactureOutputState);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public static CourierDeliveryInfo GetCourierDeliveryInfo(int driverId)
        {
            try
            {
                // Takes the first row the service returns for this driver, or null when it returns
                // none.
                return Controller.GetService<IDriverService>().GetFactureOutputDeliveryInfo(driverId).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public static List<CourierDeliveryInfo> GetCourierDeliveryInfo(List<Driver> drivers)
        {
            try
            {
                // The list is only checked for emptiness: an empty list returns an empty result
                // without calling the service. Otherwise null is passed, so the drivers in the
                // list do not narrow the query.
                if (drivers.Count == 0)
                {
                    return new List<CourierDeliveryInfo>();
                }
                return Controller.GetService<IDriverService>().GetFactureOutputDeliveryInfo(null);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public void PrintCourierReport(List<Facture> factures, string name, int unpaidFactureOutputId, string userName)
        {
            try
            {
                new ReportManager().PrintCourierReport(factures, name, unpaidFactureOutputId, userName);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
