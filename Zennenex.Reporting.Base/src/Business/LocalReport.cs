/*
 * Wraps either a WebForms or a WinForms report viewer LocalReport behind one type: each
 * constructor stores its report and a tag naming the platform, and each member switches on that
 * tag to forward the call to the matching report.
 */
namespace Zennenex.Reporting.Base.Business
{
    internal class LocalReport
    {
        public LocalReport(Microsoft.Reporting.WebForms.LocalReport localReport)
        {
            _webLocalReport = localReport;
            _localReportType = Business.LocalReportType.Web;
        }
        public LocalReport(Microsoft.Reporting.WinForms.LocalReport localReport)
        {
            _windowsLocalReport = localReport;
            _localReportType = Business.LocalReportType.Windows;
        }
        /// <summary>
        /// Write-only; the value goes to whichever report was passed to the constructor.
        /// </summary>
        public string ReportEmbeddedResource
        {
            set
            {
                switch (_localReportType)
                {
                    case Business.LocalReportType.Windows:
                        _windowsLocalReport.ReportEmbeddedResource = value;
                        break;
                    case Business.LocalReportType.Web:
                        _webLocalReport.ReportEmbeddedResource = value;
                        break;
                    // Not reached through these constructors, which always set one of the two
                    // tags.
                    default:
                        break;
                }
            }
        }
        public void Refresh()
        {
            switch (_localReportType)
            {
                case Business.LocalReportType.Windows:
                    _windowsLocalReport.Refresh();
                    break;
                case Business.LocalReportType.Web:
                    _webLocalReport.Refresh();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Only the field matching _localReportType is set; the other stays null.
        /// </summary>
        private Microsoft.Reporting.WebForms.LocalReport _webLocalReport;
        private Microsoft.Reporting.WinForms.LocalReport _windowsLocalReport;
        private Business.LocalReportType _localReportType;

    }
    internal enum LocalReportType
    {
        Windows,
        Web
    }
}
