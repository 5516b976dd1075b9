/*
 * Loads Crystal Reports .rpt files from the installation folder and binds a DataSet to them,
 * keeping the latest ReportDocument per name in a static dictionary. Asking again for the same
 * name replaces the stored report, and the old one is closed and disposed on a background task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using CrystalDecisions.CrystalReports.Engine;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.Utility;
using Zennenex.Utility.Extenstion;

namespace Zennenex.POS.PrintController
{
    public static class ReportDocumentQueue
    {
        private static Dictionary<string, ReportDocument> reports;
        /// <summary>
        /// Registers the new report under name before checking the file. When name.rpt is missing,
        /// the empty report stays stored, an error box is shown and null is returned. Example: name
        /// "Invoice" resolves to Invoice.rpt in the installation folder.
        /// </summary>
        public static ReportDocument CreateLoadedReport(string name, System.Data.DataSet dataset)
        {
            ReportDocument report = new ReportDocument();
            if (reports == null)
            {
                reports = new Dictionary<string, ReportDocument>();
            }
            if (reports.ContainsKey(name))
            {
                DisposeReport(reports[name]);
                reports[name] = report;
            }
            else
            {
                reports.Add(name, report);
            }
            var reportAdd = Path.Combine(CurrentApplicationConfigFileUtility.ZennenexPOSInstallationFolder, name + ".rpt");
            if (!File.Exists(reportAdd))
            {
                Messageboxes.ErrorMessageBox("خطا", "فایل مربوط به چاپ وجود ندارد" + "\r\n" + "*rpt Name = " + name, "برای رفع مشکل با شرکت نمونه تماس بگیرید", false, false);
                return null;
            }
            report.Load(reportAdd);
            report.SetDataSource(dataset);
            return report;
        }
        private static void DisposeReport(ReportDocument report)
        {
            // Runs on the thread pool, so closing the report and forcing a garbage collection do
            // not block the caller.
            Task.Run(() =>
            {
                report.Close();
                report?.Dispose();
                report = null;
                System.GC.Collect();
                return;
            });
        }
    }
}
