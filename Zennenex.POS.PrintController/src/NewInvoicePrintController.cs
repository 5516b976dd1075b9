/*
 * Static entry points for printing reservations, courier reports, batches of invoices, labels,
 * customer invoices and kitchen orders, each building a PrintController or ReportManager for the
 * work. The customer-invoice and kitchen paths first check print permission and, for saved
 * invoices, whether the stored invoice has changed. They then raise the print counters through
 * IFactureService and update and publish the table status before printing. Customer printing
 * writes printer and custom-invoice choices into the shared CurrentSettings for the duration of
 * the print and restores part of them in a finally block. Every public method logs a failure with
 * SaveError and rethrows it as an ApplicationException that carries only the original message.
 */
using Zennenex.Utility;
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Permission = Zennenex.POS.BusinessLogic.Console.Permissions;
using Zennenex.POS.Model.Sales;
using Zennenex.POS.SettingController.Business.Services;
using System.Linq;
using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.PrintController.Reports;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.PrintController
{
    public static class NewInvoicePrintController
    {
        public static void PrintReservation(int id)
        {
            try
            {
                var p = new PrintController();
                p.PrintReservation(id);
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                // Only the message reaches the caller; the original exception and its stack are
                // kept in the log written just before.
                throw new ApplicationException(ex.Message);
            }
        }

        public static void PrintCourierReport(IEnumerable<Facture> factures, string name, int unpaidFactureOutputId, string userName)
        {
            try
            {
                var rm = new ReportManager();
                rm.PrintCourierReport(factures, name, unpaidFactureOutputId, userName);
            }
            catch (Exception e)
            {
                LogManager.Logger.SaveError(e, System.Reflection.MethodBase.GetCurrentMethod());
                throw new ApplicationException(e.Message);
            }
        }

        public static void IntegratedPrintInvoices(List<Facture> factures)
        {
            try
            {
                var fService = Controller.GetService<IFactureService>();
                var gids = new List<int>();
                // Collects the id of each given invoice; a null list throws here and is logged and
                // wrapped like any other failure.
                gids.AddRange(factures.Select(a => a.Id).ToList());
                // The invoices are marked as integrated-printed before any printing starts, so a
                // later print failure does not undo this update.
                fService.UpdateInvoiceAfterIntegratedPrint(gids);
                var pc = new PrintController(gids);
                // PrintFacture gets true here and false on the single-invoice paths.
                pc.PrintFacture(true);
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                throw new ApplicationException(ex.Message);
            }
        }

        public static void PrintLabel(int invoiceId)
        {
            try
            {
                var p = new PrintController(invoiceId);
                p.PrintLabel();
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                throw new ApplicationException(ex.Message);
            }
        }

        public static void PrintInvoice(Facture invoice)
        {
            // The two settings overwritten below are saved first so the finally block can put them
            // back whether printing succeeds or throws.
            var customInvoice = CurrentSettings.CustomInvoice;
            var invoiceprinters = CurrentSettings.InvoicePrinters;
            try
            {
                string message;
                // A refused permission stops printing before any counter or table status changes,
                // and its message is what the caller sees.
                if (!Permission.Invoice.CanPrintCustomer(invoice, out message))
                {
                    throw new Exception(message);
                }
                // Only saved invoices (positive Id) are checked; a changed invoice aborts with a
                // fixed message and nothing is counted or printed.
                if (invoice.Id > 0 && Invoice.CheckFactureConcurrency(invoice))
                {
                    throw new Exception("محتوای این فاکتور تغییر کرده است، لطفا پس از انصراف دوباره چاپ نمایید");
                }
                var fService = Controller.GetService<IFactureService>();
                // Both counters treat null as 0, so a never-printed invoice ends with 1, and the
                // new values are persisted before the print itself is attempted.
                invoice.FacturePrintCount = (invoice.FacturePrintCount ?? 0) + 1;
                invoice.TotalPrint = (invoice.TotalPrint ?? 0) + 1;
                fService.FactureIncreaseFacturePrintCount(invoice);
                POS.Model.Delivery.EntityModels.Driver driver1 = null;
                // The driver is passed by reference but is not read afterwards in this method.
                var newTableStatus = Invoice.FactureUpdateTableStatus(invoice, ref driver1, true);
                Invoice.FacturePublishTableStatus(invoice, newTableStatus);
                // Picks the printer addresses and custom-invoice flag from one of three configured
                // sets: the single-printer set, or, with multiple printers, set 1 when the default
                // printer is 8 cm wide and set 2 otherwise.
                if (!CurrentSettings.UseMultipleCustomerPrinters)
                {
                    CurrentSettings.InvoicePrinters = CurrentSettings.OnePrinterSetAddresses;
                    CurrentSettings.CustomInvoice = CurrentSettings.OnePrinterSetCustomInvoice;
                    if (CurrentSettings.OnePrinterSetCustomInvoice)
                    {
                        CurrentSettings.InvoicePrinters = CurrentSettings.OnePrinterSetAddresses;
                        CurrentSettings.CustomInvoice = CurrentSettings.OnePrinterSetCustomInvoice;
                        // CustomInvoiceNumber is set only when custom invoices are enabled for the
                        // chosen set: 1 for the single or first set, 2 for the second.
                        CurrentSettings.CustomInvoiceNumber = 1;
                    }
                }
                else
                {
                    if (CurrentSettings.DefaultPrinterIs8cm)
                    {
                        CurrentSettings.InvoicePrinters = CurrentSettings.MultiplePrinterSetAddresses1;
                        CurrentSettings.CustomInvoice = CurrentSettings.MultiplePrinterSetsCustomInvoice1;
                        if (CurrentSettings.MultiplePrinterSetsCustomInvoice1)
                        {
                            CurrentSettings.CustomInvoiceNumber = 1;
                        }
                    }
                    else
                    {
                        CurrentSettings.InvoicePrinters = CurrentSettings.MultiplePrinterSetAddresses2;
                        CurrentSettings.CustomInvoice = CurrentSettings.MultiplePrinterSetsCustomInvoice2;
                        if (CurrentSettings.MultiplePrinterSetsCustomInvoice2)
                        {
                            CurrentSettings.CustomInvoiceNumber = 2;
                        }
                    }
                }
                // The printer is built from the invoice id after the settings above are in place,
                // so it prints with the chosen printer set.
                var p = new PrintController(invoice.Id);
                p.PrintFacture(false);
                // The barcode is printed with the same controller, after the invoice.
                PrintBarcode(p, invoice);
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Restores printer addresses and the custom-invoice flag; CustomInvoiceNumber
                // keeps whatever value was set above.
                CurrentSettings.InvoicePrinters = invoiceprinters;
                CurrentSettings.CustomInvoice = customInvoice;
            }
        }
        /// <summary>
        /// Runs the same permission, concurrency, counter, table-status and printer-selection steps
        /// as PrintInvoice, then prints the invoice and its barcode.
        /// </summary>
        public static void PrintInvoiceA5(Facture invoice)
        {
            var invoiceprinters = CurrentSettings.InvoicePrinters;
            var customInvoice = CurrentSettings.CustomInvoice;
            try
            {
                string message;
                if (!Permission.Invoice.CanPrintCustomer(invoice, out message))
                {
                    throw new Exception(message);
                }
                if (invoice.Id > 0 && Invoice.CheckFactureConcurrency(invoice))
                {
                    throw new Exception("محتوای این فاکتور تغییر کرده است، لطفا پس از انصراف دوباره چاپ نمایید");
                }
                var fService = Controller.GetService<IFactureService>();
                invoice.FacturePrintCount = (invoice.FacturePrintCount ?? 0) + 1;
                invoice.TotalPrint = (invoice.TotalPrint ?? 0) + 1;
                fService.FactureIncreaseFacturePrintCount(invoice);
                POS.Model.Delivery.EntityModels.Driver driver1 = null;
                var newTableStatus = Invoice.FactureUpdateTableStatus(invoice, ref driver1, true);
                Invoice.FacturePublishTableStatus(invoice, newTableStatus);

                if (!CurrentSettings.UseMultipleCustomerPrinters)
                {
                    CurrentSettings.InvoicePrinters = CurrentSettings.OnePrinterSetAddresses;
                    CurrentSettings.CustomInvoice = CurrentSettings.OnePrinterSetCustomInvoice;
                    if (CurrentSettings.OnePrinterSetCustomInvoice)
                    {
                        CurrentSettings.InvoicePrinters = CurrentSettings.OnePrinterSetAddresses;
                        CurrentSettings.CustomInvoice = CurrentSettings.OnePrinterSetCustomInvoice;
                        CurrentSettings.CustomInvoiceNumber = 1;
                    }
                }
                else
                {
                    if (CurrentSettings.DefaultPrinterIs8cm)
                    {
                        CurrentSettings.InvoicePrinters = CurrentSettings.MultiplePrinterSetAddresses1;
                        CurrentSettings.CustomInvoice = CurrentSettings.MultiplePrinterSetsCustomInvoice1;
                        if (CurrentSettings.MultiplePrinterSetsCustomInvoice1)
                        {
                            CurrentSettings.CustomInvoiceNumber = 1;
                        }
                    }
                    else
                    {
                        CurrentSettings.InvoicePrinters = CurrentSettings.MultiplePrinterSetAddresses2;
                        CurrentSettings.CustomInvoice = CurrentSettings.MultiplePrinterSetsCustomInvoice2;
                        if (CurrentSettings.MultiplePrinterSetsCustomInvoice2)
                        {
                            CurrentSettings.CustomInvoiceNumber = 2;
                        }
                    }
                }
                var ipc = new PrintController(invoice.Id);
                ipc.PrintFacture(false);
                PrintBarcode(ipc, invoice);
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                CurrentSettings.InvoicePrinters = invoiceprinters;
                CurrentSettings.CustomInvoice = customInvoice;
            }
        }

        /// <summary>
        /// Prints a barcode only when IsBarcodeActive is set; otherwise the method does nothing.
        /// </summary>
        private static void PrintBarcode(PrintController pc, Facture invoice)
        {
            try
            {

                if (CurrentSettings.IsBarcodeActive)
                {
                    // Dates for the barcode use the Persian calendar, and a missing invoice date
                    // falls back to the current time.
                    var persianDate = new System.Globalization.PersianCalendar();

                    var code = "";

                    // The code is shop code, a dash, the last two digits of the Persian year, the
                    // two-digit month and day, a dash, then TotalPrice times BarcodeDiscount
                    // divided by 100; for example a total of 200000 with a discount of 10 ends the
                    // code with 20000.
                    code = CurrentSettings.BarCodeShopCode + '-' + persianDate.GetYear(invoice.Date ?? DateTime.Now).ToString().Substring(persianDate.GetYear(invoice.Date ?? DateTime.Now).ToString().Length - 2) + Convert.ToDouble(persianDate.GetMonth(invoice.Date ?? DateTime.Now)).ToString("00") + Convert.ToDouble(persianDate.GetDayOfMonth(invoice.Date ?? DateTime.Now)).ToString("00") + '-' + (invoice.TotalPrice * CurrentSettings.BarcodeDiscount / 100);
                    // The human-readable text uses the full Persian year followed by the
                    // zero-padded month and day, separated by slashes.
                    var description =
                        persianDate.GetYear(invoice.Date ?? DateTime.Now) + "/" +
                        Convert.ToDouble(persianDate.GetMonth(invoice.Date ?? DateTime.Now)).ToString("00") + "/" +
                        Convert.ToDouble(persianDate.GetDayOfMonth(invoice.Date ?? DateTime.Now)).ToString("00");
                    pc.PrintStandardBarcode(code, CurrentSettings.RestaurantName, description);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                // A barcode failure is rethrown and so surfaces through the calling print method's
                // own catch, after the invoice itself has already printed.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Prints the kitchen order for an invoice, and on the first kitchen print can also print a
        /// label, depending on the service kind.
        /// </summary>
        public static void PrintKitchen(Facture invoice)
        {
            try
            {
                string message;
                // Kitchen printing uses its own permission check and increments only
                // OrderPrintCount, leaving the customer print counters untouched.
                if (!Permission.Invoice.CanPrintKitchen(invoice, out message))
                {
                    throw new Exception(message);
                }
                if (invoice.Id > 0 && Invoice.CheckFactureConcurrency(invoice))
                {
                    throw new Exception("محتوای این فاکتور تغییر کرده است، لطفا پس از انصراف دوباره چاپ نمایید");
                }
                var fService = Controller.GetService<IFactureService>();
                invoice.OrderPrintCount = (invoice.OrderPrintCount ?? 0) + 1;
                fService.FactureIncreaseOrderPrintCount(invoice);
                POS.Model.Delivery.EntityModels.Driver driver1 = null;
                var newTableStatus = Invoice.FactureUpdateTableStatus(invoice, ref driver1, true);
                Invoice.FacturePublishTableStatus(invoice, newTableStatus);
                // Only the first kitchen print, where the count has just become 1, asks
                // Invoice.GetOrderEditStatus for the edit status; later prints keep FirstTime.
                var orderEditStatus = OrderEditStatus.FirstTime;
                if (invoice.OrderPrintCount == 1)
                    orderEditStatus = Invoice.GetOrderEditStatus(invoice.Id);

                var p = new PrintController(invoice.Id);
                p.PrintOrder(orderEditStatus, false);

                // A label follows only the first kitchen print, and only when label printing is
                // active, set to print after orders, and enabled for the invoice's service kind
                // (Saloon, Packaging or Delivery); other service kinds never get a label here.
                if (invoice.OrderPrintCount == 1 && CurrentSettings.LabelPrinterIsActive && CurrentSettings.LabelPrinterPrintAfterOrder &&
                    ((invoice.ServiceKind == Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon && CurrentSettings.LabelPrinterIsActiveForService0) ||
                     (invoice.ServiceKind == Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging && CurrentSettings.LabelPrinterIsActiveForService1) ||
                     (invoice.ServiceKind == Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery && CurrentSettings.LabelPrinterIsActiveForService2)))
                {
                    p.PrintLabel();
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
