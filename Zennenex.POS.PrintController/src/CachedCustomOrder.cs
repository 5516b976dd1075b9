#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
#endregion Using
namespace Zennenex.POS.PrintController
{
	/// <summary>
	/// Cache wrapper that lets Crystal Reports reuse CustomOrder report instances.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCustomOrder : Component, ICachedReport
	{
	

		public CachedCustomOrder()
		{
		}
			
	

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
				// Do nothing
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
				// Do nothing
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
				// Do nothing
			}
		}
		
		public virtual ReportDocument CreateReport()
		{
			var  rpt = new CustomOrder();
			
			// Passes the component's site on so the report shares the designer or container
			// context.
			rpt.Site = Site;
			return rpt;
        }
		
		/// <summary>
		/// Returning null keeps the cache manager's default key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// The default behavior is to get the cache key from Cache Manager.
			// The key is generated based on logon info, parameter fields, ...
			// If you want to provide customized cache key, you can do it here.
			
			return null;
        }
    }
}
