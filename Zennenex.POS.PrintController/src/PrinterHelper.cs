/*
 * Static helpers for printing: a generic-type ancestry check, sending a report to a named printer,
 * checking whether a printer name is valid, reading printer-name rows from XML, and resolving the
 * printer names for a give-food place. Printer lists are comma- or semicolon-separated strings.
 * Blank names fall back to the default printer setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.PrintController.BaseClasses;

namespace Zennenex.POS.PrintController
{
    public static class PrinterHelper
    {

        /// <summary>
        /// Walks up the base-type chain and returns true if someType or any base class is built
        /// from the open generic definition given. Interfaces are not checked. Example: a class
        /// deriving from List&lt;int&gt;, checked against typeof(List&lt;&gt;), is not generic
        /// itself, but its base is, so the result is true.
        /// </summary>
        public static bool IsGenericTypeOf(this Type someType, Type genericType)
        {
            if (someType.IsGenericType && genericType == someType.GetGenericTypeDefinition())
            {
                return true;
            }

            if (someType.BaseType != null)
            {
                return IsGenericTypeOf(someType.BaseType, genericType);
            }

            return false;
        }


        /// <summary>
        /// Prints one uncollated copy with page bounds 0 and endPageNr, which defaults to 10. A
        /// COMException is replaced by a plain Exception with a fixed message and no inner
        /// exception. Other exceptions pass through unchanged.
        /// </summary>
        public static void PrintToPrinter(this ReportDocument report, string strPrinterName, int endPageNr = 10)
        {
            {
                try
                {
                    report.PrintOptions.NoPrinter = false;
                    report.PrintOptions.PrinterName = strPrinterName;

                    report.PrintToPrinter(1, false, 0, endPageNr);
                }
                catch (System.Runtime.InteropServices.COMException)
                { throw new Exception("نام پرینتر ست شده در قسمت چاپگر 2 در تنطیمات ایستگاهی مشکل دارد"); }
            }
        }

        /// <summary>
        /// A blank name is swapped for the default before validation. PrinterSettings.IsValid
        /// reports whether the name matches an installed printer.
        /// </summary>
        public static bool IsPrinterAvailable(string printerName)
        {
            var settings = new PrinterSettings();
            settings.PrinterName = GetOrDefault(printerName);

            return settings.IsValid;
        }

        public static string GetOrDefault(string printerName)
        {
            return string.IsNullOrWhiteSpace(printerName) ? Settings.DefaultPrinterName : printerName;
        }

        /// <summary>
        /// Lazy iterator. Each row's PrinterName list is yielded trimmed, Count times over, with
        /// blank entries skipped. Example: Count 2 and "A; B" yield A, B, A, B. A null or empty
        /// collection yields nothing.
        /// </summary>
        public static IEnumerable<string> ExtractPrinterNames(DataRowCollection prnRows)
        {
            if (prnRows == null)
                yield break;
            if (prnRows.Count == 0)
                yield break;
            foreach (DataRow DRow in prnRows)
            {
                for (int i = 1; i <= Convert.ToInt32(DRow["Count"]); i++)
                {
                    var names = DRow["PrinterName"].ToString().Split(new char[]{',',';'});
                    foreach (var name in names.Where(p => !string.IsNullOrWhiteSpace(p)))
                    {
                        yield return name.Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when either file is missing, when loading the schema or the XML throws, or
        /// when the table is absent. A missing table makes the indexer return null, and reading its
        /// Rows then throws inside the second try. The schema itself is read from the assembly's
        /// manifest resource of that name.
        /// </summary>
        public static DataRowCollection PrinterNames(string XmlSchemaFileName, string XmlFileName, string TableName)
        {
            if (!File.Exists(XmlFileName) || !File.Exists(XmlSchemaFileName))
                return null;

            Stream schStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(XmlSchemaFileName);
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXmlSchema(schStream);
                ds.ReadXml(XmlFileName);
            }
            catch
            { return null; }
            try
            {
                return ds.Tables[TableName].Rows;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Saloon orders whose place separates printers by output kind look up mapping rows for the
        /// output kind. The Saloon output uses the default saloon id as that kind. Matching printer
        /// names are joined with commas, and with no match the place's own printer is used. Other
        /// saloon places, and Packaging and Delivery, use the place's own printer. Other service
        /// kinds, and any exception such as a missing facture row, give "". Example: mapping rows
        /// P1 and P2 give "P1,P2".
        /// </summary>
        public static string GetPrinterNamesOfGiveFoodPlace(MultiFolderDataSet MultiFolderDataset, int giveFoodPlaceId)
        {
            string printers = "";
            try
            {
                switch (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
                {
                    case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon:
                        {
                            if (MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId).IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL)
                            {
                                int factureOutputKindId =
                                    MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_ID == (int)eOutputKind.Saloon
                                        ? Settings.DefaultSaloonId
                                        : MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KIND_ID;

                                var filter =
                                    string.Format("FACTURE_OUTPUT_KIND_ID = {0} AND GIVE_FOOD_PLACE_ID = {1}",
                                        factureOutputKindId,
                                        giveFoodPlaceId);

                                var factureOutputPrinterIdFilterrows =
                                    MultiFolderDataset.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Select(filter);

                                if (factureOutputPrinterIdFilterrows.Length > 0)
                                {
                                    for (int j = 0; j < factureOutputPrinterIdFilterrows.Length; j++)
                                    {
                                        if (j != 0)
                                            printers += ",";
                                        printers += factureOutputPrinterIdFilterrows[j]["PRINTER_NAME_VC"];
                                    }
                                }
                                else
                                    printers =
                                        MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId)
                                            .GIVE_FOOD_PLACE_PRINTER_NAME_VC;
                            }
                            else
                                printers =
                                    MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId)
                                        .GIVE_FOOD_PLACE_PRINTER_NAME_VC;
                        }
                        break;
                    case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging:
                    case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery:
                    {
                        printers =
                            MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId)
                                .GIVE_FOOD_PLACE_PRINTER_NAME_VC;
                        break;
                    }
                }
            }
            catch
            {
                printers = "";
            }

            return printers;
        }
    }
}
