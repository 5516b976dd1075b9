/*
 * Shows an evaluation dialog on the first Enforce call, then throws a LicenseException for the
 * caller if the current time is past the stored expiry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles.S1
{
	internal class Licenser{
		public Licenser(){
		}
		static bool isRetail=false;
		static bool hasNagged=false;
		static DateTime expires=new DateTime(2006,11,1);

		public static DateTime Expire{get { return expires;}}

		public static void Enforce(object sender){ 
			if(isRetail)return;
			// Later calls return here, so the expiry check runs only on that first call.
			if(hasNagged) return;
			Form f=new Demo();;
			f.ShowDialog();
			hasNagged=true;
			if(System.DateTime.Now>expires){ 
				LicenseException e=new LicenseException(sender.GetType(),sender, "Tortevio.ColumnStyles.SI Evaluation has expired. Please contact support@vendor.example or visit www.vendor.example for further information.");
				throw e;
			}
		}
	}
}
