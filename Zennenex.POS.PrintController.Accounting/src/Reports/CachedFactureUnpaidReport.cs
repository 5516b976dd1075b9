/*
 * Wraps FactureUnpaidReport as a Crystal Reports cacheable-report component. Its cache settings
 * are fixed by the getters, and their setters discard any assigned value. CreateReport builds a
 * new report on each call and hands it this component's Site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace Zennenex.POS.PrintController.Accounting.Reports {
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedFactureUnpaidReport : Component, ICachedReport	{
		public CachedFactureUnpaidReport()
		{}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public virtual bool IsCacheable
		{
			get { return true; }
	
			set {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }

			set {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public virtual TimeSpan CacheTimeOut
		{
			// The timeout is the shared CachedReportConstants default, and the empty setter keeps
			// it fixed.
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }

			set {}
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			FactureUnpaidReport rpt = new FactureUnpaidReport();
			rpt.Site = Site;
			return rpt;
		}

		/// <summary>
		/// Returns null for every request; the request argument is not read.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;
			return key;
		}
	}
}
