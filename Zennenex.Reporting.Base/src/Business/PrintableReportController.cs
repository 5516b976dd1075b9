/*
 * Base for reports that can be printed through a report viewer LocalReport: LoadReport wraps the
 * WebForms or WinForms report and then runs five abstract steps that a subclass implements, in a
 * fixed order starting with the data. It also exposes detail data and a paper type.
 */
using Zennenex.Reporting.Base.Model;
using System.Collections.Generic;

namespace Zennenex.Reporting.Base.Business
{
    public abstract class PrintableReportController<T> : ReportControllerBase<T>,IDetailsDataSupport where T :FilterCollectionBase
    {

        private LocalReport _localReport;
        /// <summary>
        /// Defaults to A4, the first PaperType member, until something sets it.
        /// </summary>
        protected PaperType _paperType;

        protected abstract void setReportData();
        protected abstract void setReportParameters();
        protected abstract void setReportTitle();
        protected abstract void setReportFilterInfo();
        protected abstract void setReportLocalizationInfo();
        public abstract override T Filters { get; }

        public abstract override string ReportName { get; }

        public abstract List<EntitySetBase> GetDetailsData();
        public PaperType PaperType { get { return _paperType; } set { _paperType = value; } }
        public void LoadReport(Microsoft.Reporting.WebForms.LocalReport webLocalReport)
        {
            _localReport = new LocalReport(webLocalReport);
            loadReport();
        }
        public void LoadReport(Microsoft.Reporting.WinForms.LocalReport windowsLocalReport)
        {
            _localReport = new LocalReport(windowsLocalReport);            
            loadReport();
        }
        /// <summary>
        /// Runs data, parameters, title, filter info and localization setup in that order each time
        /// a report is loaded.
        /// </summary>
        private void loadReport()
        {
            setReportData();
            setReportParameters();
            setReportTitle();
            setReportFilterInfo();
            setReportLocalizationInfo();
        }
    }
    public enum PaperType
    {
        A4,
        EightCentimeter
    }
}
