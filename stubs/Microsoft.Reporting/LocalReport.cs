// Stands in for Microsoft ReportViewer's LocalReport (Microsoft.Reporting.WinForms / .WebForms), not served
// on NuGet for net4x here: it keeps the report definition name it is given; no report is rendered.
namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }

        public void Refresh()
        {
        }
    }
}

namespace Microsoft.Reporting.WebForms
{
    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }

        public void Refresh()
        {
        }
    }
}
