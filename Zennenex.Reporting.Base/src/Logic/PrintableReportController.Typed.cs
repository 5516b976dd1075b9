/*
 * Holds a report built from either a WebForms or a WinForms local report object, passed to the
 * LocalReport constructor, then fills it through five abstract steps that subclasses implement.
 * Subclasses also supply the filters, the report name and the detail rows for an optional date
 * range. Paper type is stored for them to read.
 */
using System;
using System.Collections.Generic;
using LocalReportWindows = Microsoft.Reporting.WinForms.LocalReport;

namespace Zennenex.Reporting.Base.Logic
{
    public abstract class PrintableReportController<TFilterCollection, TDetailData> : ReportControllerBase<TFilterCollection>, IDetailsDataSupport<TDetailData> where TFilterCollection : FilterCollectionBase
    {
        private LocalReport _localReport;
        
        /// <summary>
        /// Backing field of PaperType, left protected so subclasses can read it directly.
        /// </summary>
        protected PaperType _paperType;

        public abstract override TFilterCollection Filters { get; }
        public abstract override string ReportName { get; }
        public PaperType PaperType
        {
            get
            {
                return _paperType;
            }
            set
            {
                _paperType = value;
            }
        }

        public void LoadReport(Microsoft.Reporting.WebForms.LocalReport webLocalReport)
        {
            _localReport = new LocalReport(webLocalReport);
            loadReport();
        }

        public void LoadReport(LocalReportWindows windowsLocalReport)
        {
            _localReport = new LocalReport(windowsLocalReport);
            loadReport();
        }

        /// <summary>
        /// Steps run in fixed order, data first and localization last; both LoadReport overloads
        /// assign _localReport before calling this.
        /// </summary>
        private void loadReport()
        {
            setReportData();
            setReportParameters();
            setReportTitle();
            setReportFilterInfo();
            setReportLocalizationInfo();
        }

        protected abstract void setReportData();
        protected abstract void setReportParameters();
        protected abstract void setReportTitle();
        protected abstract void setReportFilterInfo();
        protected abstract void setReportLocalizationInfo();

        public abstract List<TDetailData> GetDetailsData(DateTime? fDate = null, DateTime? tDate = null);

    }
}
