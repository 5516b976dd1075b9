using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace QuaroBex
{
	/// <summary>
	/// Adds and removes the ActiveX control keys of a COM-registered control class
	/// (called from the controls' ComRegisterFunction/ComUnregisterFunction).
	/// </summary>
	public static class ComRegistration
	{
		public static void RegisterControl(Type t)
		{
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + t.GUID.ToString("B")))
			{
				key.CreateSubKey("Control").Close();
				using (RegistryKey misc = key.CreateSubKey("MiscStatus"))
					misc.SetValue("", "131457");
				using (RegistryKey typeLib = key.CreateSubKey("TypeLib"))
					typeLib.SetValue("", Marshal.GetTypeLibGuidForAssembly(t.Assembly).ToString("B"));
				using (RegistryKey version = key.CreateSubKey("Version"))
					version.SetValue("", t.Assembly.GetName().Version.Major + "." + t.Assembly.GetName().Version.Minor);
			}
		}

		public static void UnregisterControl(Type t)
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + t.GUID.ToString("B"), true))
			{
				if (key == null)
					return;
				foreach (string name in new[] { "Control", "MiscStatus", "TypeLib", "Version" })
					key.DeleteSubKeyTree(name, false);
			}
		}
	}

	/// <summary>
	/// The Windows IObjectSafety COM interface, through which a browser host asks whether a control is
	/// safe for scripting.
	/// </summary>
	[ComImport, Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IObjectSafety
	{
		[PreserveSig]
		int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions);

		[PreserveSig]
		int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
	}
	/// <summary>
	/// Helpers of the ActiveX control wrappers: OLE colours, focus and validation wiring.
	/// </summary>
	public static class ActiveXControlHelpers
	{
		public static int GetOleColorFromColor(System.Drawing.Color color)
		{
			return System.Drawing.ColorTranslator.ToOle(color);
		}

		public static System.Drawing.Color GetColorFromOleColor(int oleColor)
		{
			return System.Drawing.ColorTranslator.FromOle(oleColor);
		}

		/// <summary>
		/// Gives the focus to the innermost active control of the user control, or to the user control.
		/// </summary>
		public static void HandleFocus(System.Windows.Forms.UserControl f)
		{
			System.Windows.Forms.Control ctl = f.ActiveControl;
			while (ctl is System.Windows.Forms.ContainerControl container && container.ActiveControl != null)
				ctl = container.ActiveControl;
			(ctl ?? f).Focus();
		}

		/// <summary>
		/// Runs the validation handler when a validating control, or any control later added in it, loses focus.
		/// </summary>
		public static void WireUpHandlers(System.Windows.Forms.Control ctl, EventHandler validationHandler)
		{
			if (ctl == null)
				return;
			ctl.ControlAdded += (sender, e) => WireUpHandlers(e.Control, validationHandler);
			if (ctl.CausesValidation)
				ctl.LostFocus += validationHandler;
			foreach (System.Windows.Forms.Control child in ctl.Controls)
				WireUpHandlers(child, validationHandler);
		}
	}
}
