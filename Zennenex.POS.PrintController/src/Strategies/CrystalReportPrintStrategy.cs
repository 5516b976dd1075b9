/*
 * Base for strategies that render a Crystal Reports document. Subclasses load the ReportDocument
 * into Report, fill named text objects and set field colors through the helpers, then call
 * PrintToPrinter. Each setter locates its object by section index and object name, casts it to the
 * expected Crystal object type, logs the object name when that fails, and throws again so the
 * caller sees the failure.
 */
using System;
using System.Drawing;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using Zennenex.POS.PrintController.BaseClasses;

namespace Zennenex.POS.PrintController.Strategies
{
    public abstract class CrystalReportPrintStrategy : BaseReportPrintStrategy
    {
        /// <summary>
        /// Must be assigned by the subclass before any helper below is called; every helper reads
        /// it directly.
        /// </summary>
        protected ReportDocument Report;

        public CrystalReportPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        /// <summary>
        /// An endPageNr of 0 is passed on unchanged to PrinterHelper.PrintToPrinter.
        /// </summary>
        protected void PrintToPrinter(string strPrinterName, int endPageNr = 0)
        {
            PrinterHelper.PrintToPrinter(Report, strPrinterName, endPageNr);
        }

        /// <summary>
        /// A missing name or an object that is not a TextObject throws; the name is logged and the
        /// original exception is rethrown.
        /// </summary>
        protected void SetText(int section, string name, string value)
        {
            try
            {
                ((TextObject)Report.ReportDefinition.Sections[section].ReportObjects[name]).Text = value;
            }
            catch (Exception)
            {
                LoggerHelper.Log("Error in CrystalReportPrintStrategy: Field " + name + " not found.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw;
            }
        }
        /// <summary>
        /// Same lookup as SetText, but it sets the color of a TextObject.
        /// </summary>
        protected void SetTextObjectColor(int section, string name, Color color)
        {
            try
            {
                ((TextObject)(Report.ReportDefinition.Sections[section].ReportObjects[name])).Color = color;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log("Error in CrystalReportPrintStrategy: Field " + name + " not found.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw ex;
            }
        }
        /// <summary>
        /// Same lookup, but the object must be a FieldObject.
        /// </summary>
        protected void SetFieldObjectColor(int section, string name, Color color)
        {
            try
            {
                ((FieldObject)(Report.ReportDefinition.Sections[section].ReportObjects[name])).Color = color;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log("Error in CrystalReportPrintStrategy: Field " + name + " not found.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw ex;
            }
        }
    }
}
