/*
 * Wraps either a WebForms or WinForms LocalReport behind one type so report setup code need not
 * care which viewer hosts it. The constructor that is called fixes the kind and stores only that
 * viewer's report, leaving the other field null. The write-only ReportEmbeddedResource setter and
 * Refresh each switch on that kind and forward to the stored report.
 */
namespace Zennenex.Reporting.Base.Logic
{
    enum LocalReportType
    {
        Windows,
        Web,
    }

    class LocalReport
    {
        Microsoft.Reporting.WebForms.LocalReport _webLocalReport;

        Microsoft.Reporting.WinForms.LocalReport _windowsLocalReport;

        /// <summary>
        /// Chosen once by the constructor; every later call switches on it to pick the non-null
        /// field.
        /// </summary>
        LocalReportType _localReportType;

        public LocalReport(Microsoft.Reporting.WebForms.LocalReport localReport)
        {
            _webLocalReport = localReport;

            _localReportType = LocalReportType.Web;
        }

        public LocalReport(Microsoft.Reporting.WinForms.LocalReport localReport)
        {
            _windowsLocalReport = localReport;

            _localReportType = LocalReportType.Windows;
        }

        public string ReportEmbeddedResource
        {
            set
            {
                switch (_localReportType)
                {
                    case LocalReportType.Windows:
                        _windowsLocalReport.ReportEmbeddedResource = value;
                        break;
                    case LocalReportType.Web:
                        _webLocalReport.ReportEmbeddedResource = value;
                        break;
                }
            }
        }

        public void Refresh()
        {
            switch (_localReportType)
            {
                case LocalReportType.Windows:
                    _windowsLocalReport.Refresh();
                    break;
                case LocalReportType.Web:
                    _webLocalReport.Refresh();
                    break;
            }
        }
    }
}
