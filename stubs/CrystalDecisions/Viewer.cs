// Stands in for SAP Crystal Reports' WinForms viewer (CrystalDecisions.Windows.Forms), not served on NuGet:
// a plain control that holds the report it is given; it draws no report.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None,
        GroupTree,
        ParameterPanel
    }

    public class CrystalReportViewer : Control
    {
        public int ActiveViewIndex { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool DisplayStatusBar { get; set; }
        public bool EnableToolTips { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowZoomButton { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }
        public object ReportSource { get; set; }

        public void RefreshReport()
        {
            Invalidate();
        }
    }
}
