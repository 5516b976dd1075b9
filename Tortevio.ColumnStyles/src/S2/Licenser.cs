/*
 * Gates use for non-retail builds. Only the first Enforce call in a process shows a modal dialog;
 * later calls return at once. After the dialog, it throws LicenseException naming the caller when
 * the current time is past the stored expiry.
 */
namespace Tortevio.ColumnStyles.S2{
	using System;
    using System.Windows.Forms;

	class Licenser {
		static bool isRetail = false;
		static bool hasNagged;
		static DateTime expires;

		public Licenser() {
		}

		public static DateTime Expire{
			get{return expires;}
		}

		public static void Enforce(object sender) {
			if (isRetail) return;
			if (hasNagged) return;
            Form nag = new S1.Demo();
			nag.ShowDialog();
			hasNagged = true;
			if (DateTime.Now > expires)	{
                System.ComponentModel.LicenseException ex = new System.ComponentModel.LicenseException(sender.GetType(), sender, "Tortevio.ColumnStyles.ALVIRIO Evaluation has expired. Please contact support@vendor.example or visit www.vendor.example for further information.");
				throw ex;
			}
		}
	}
}
