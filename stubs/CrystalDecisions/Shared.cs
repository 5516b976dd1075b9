// Stands in for SAP Crystal Reports' shared types (CrystalDecisions.Shared, CrystalDecisions.ReportSource),
// not served on NuGet: parameter values, export options and the report-cache contract callers use.
using System;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat }

    public enum ExportDestinationType { NoDestination, DiskFile }

    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }
        public object ExportDestinationOptions { get; set; }
        public object ExportFormatOptions { get; set; }
        public object DestinationOptions { get; set; }
        public object FormatOptions { get; set; }
    }

    public class PdfRtfWordFormatOptions
    {
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class RequestContext
    {
    }

    public class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterField
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; } = new ParameterValues();
    }

    /// <summary>A report's parameters by name; a report's parameters come from its file, so a name is added when first used.</summary>
    public class ParameterFields
    {
        private readonly Dictionary<string, ParameterField> _fields = new Dictionary<string, ParameterField>();

        public ParameterField this[string name]
        {
            get
            {
                ParameterField field;
                if (!_fields.TryGetValue(name, out field))
                    _fields[name] = field = new ParameterField { Name = name };
                return field;
            }
        }
    }

    public class ParameterValues : List<ParameterValue>
    {
        public void AddValue(object value)
        {
            Add(new ParameterDiscreteValue { Value = value });
        }
    }
}

namespace CrystalDecisions.ReportSource
{
    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request);
    }
}
