using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Zennenex.POS.PrintController.Reports
{
    /// <summary>
    /// Cache wrapper that the Crystal Reports caching service uses to create FactureUnpaidReport
    /// instances.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedFactureUnpaidReport : Component, ICachedReport
    {
        public CachedFactureUnpaidReport()
        {

        }
        #region ICachedReport Members

        /// <summary>
        /// Determines if the report should be cached according to the caching instructions
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Always cacheable; the setter ignores any value it is given.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Determines if the cached report is the same regardless of the logon user.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, so cached copies are not shared across database logons. The setter has
            // no effect.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Determines the expiration date for the cached report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            // Fixed at the library default timeout, and any assigned value is discarded.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        /// <summary>
        /// Create a new instance of the ReportDocument and return it to the caching service
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            FactureUnpaidReport report = new FactureUnpaidReport();
            // Passes this component's Site to the new report so it shares the same design-time
            // container.
            report.Site = this.Site;
            return report;
        }

        /// <summary>
        /// Returns a customized cache key for a given request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null, so no custom key is supplied and the caching service's own key is
            // used.
            string key = null;

            return key;
        }

        #endregion
    }
}
