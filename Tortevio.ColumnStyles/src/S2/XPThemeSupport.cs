/*
 * Declares P/Invoke entry points into uxtheme.dll for drawing with the current visual style,
 * together with the window class names and numeric part and state IDs those calls take. A caller
 * opens a theme handle with OpenThemeData for one of the class-name constants. It then draws with
 * DrawThemeBackground or DrawThemeText, passing a part enum and its matching state enum, and
 * finally releases the handle with CloseThemeData. IsAppThemed and IsThemeActive report whether
 * theming is in effect. One managed overload converts a RectangleF clip area into the right/bottom
 * form the native call reads.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Tortevio.ColumnStyles.S2
{
	/// <summary>
	/// A class for interacting with XP's drawing methods.
	/// </summary>
	internal class XPThemeSupport
	{
		#region win32 calls

		/// <summary>
		/// The Rectangle structs are passed by reference, so their four int fields are read in
		/// order as a native RECT of left, top, right and bottom.
		/// </summary>
		[DllImport("uxtheme.dll")]
		public static extern int DrawThemeBackground(System.IntPtr hTheme, 
			System.IntPtr hdc, int iPartId, int iStateId, 
			ref Rectangle pRect, ref Rectangle pClipRect);

		[DllImport("uxtheme.dll")]
		public static extern System.IntPtr OpenThemeData(System.IntPtr hWnd, 
			[MarshalAs(UnmanagedType.LPWStr)] string pszClassList);

		[DllImport("uxtheme.dll")]
		public static extern int CloseThemeData(System.IntPtr hTheme); 

		[DllImport("uxtheme.dll")] 
		public static extern bool IsAppThemed();

		[DllImport("uxtheme.dll")] 
		public static extern bool IsThemeActive();

		[DllImport("uxtheme.dll")] 
		public static extern int GetThemeAppProperties();


		[DllImport("uxtheme.dll")] 
		public static extern int DrawThemeText(System.IntPtr hTheme, System.IntPtr hdc,
			int iPartId, int iStateId, [MarshalAs(UnmanagedType.LPWStr)] string pszText,
			int iCharCount, [MarshalAs(UnmanagedType.U4)] int dwTextFlags,
			[MarshalAs(UnmanagedType.U4)] int dwTextFlags2, ref Rectangle pRect);

		/// <summary>
		/// Lets callers supply the clip area as a RectangleF; pRect is passed through as given.
		/// </summary>
		public static int DrawThemeBackground(System.IntPtr hTheme, 
			System.IntPtr hdc, int iPartId, int iStateId, 
			ref Rectangle pRect, RectangleF clipRect)
		{
			// Truncate drops the fractions, so (10.7, 5.2, 100.9, 20.0) becomes X 10, Y 5, Width
			// 100, Height 20.
			Rectangle newRect = Rectangle.Truncate(clipRect);
			// Turning height and width into bottom and right edges matches the RECT layout; the
			// example becomes 10, 5, 110, 25, and without this the clip would end at 100 and 20.
			newRect.Height += newRect.Top;
			newRect.Width += newRect.Left;
			return DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, ref newRect);
		}
		#endregion


		#region Window sub-classes
		/// <summary>
		/// Class-name strings meant for the pszClassList argument of OpenThemeData.
		/// </summary>
		public const string Window = "WINDOW";
		public const string ComboBox = "COMBOBOX";
		public const string Edit = "EDIT";
		public const string Button = "BUTTON";
		public const string Spin = "SPIN";
		public const string ScrollBar = "SCROLLBAR";
		#endregion

		#region enums for the window parts

		/// <summary>
		/// Values are the numeric part and state IDs passed as iPartId and iStateId, starting at 1.
		/// </summary>
		public enum ComboBoxParts
		{
			DropDownButton = 1,
		}

		public enum ComboBoxStates
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		public enum ButtonParts
		{
			PushButton = 1,
			RadioButton = 2,
			CheckBox = 3,
			GroupBox = 4,
			UserButton = 5
		}

		public enum CheckBoxStates
		{
			UncheckedNormal = 1,
			UncheckedHot = 2,
			UncheckedPressed = 3,
			UncheckedDisabled = 4,
			CheckedNormal = 5,
			CheckedHot = 6,
			CheckedPressed = 7,
			CheckedDisabled = 8,
			MixedNormal = 9,
			MixedHot = 10,
			MixedPressed = 11,
			MixedDisabled = 12,
		}

		public enum PushButtonStates
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
			Defaulted = 5,
		}

		public enum SpinParts
		{
			Up = 1,
			Down = 2,
			UpHorz = 3,
			DownHorz = 4
		}

		public enum UpStates
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		public enum DownStates
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		public enum UpHorzStates
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		public enum DownHorzStates
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}


		public enum ScrollBarParts
		{
			ArrowButton = 1,
			ThumbBtnHorz = 2,
			ThumbBtnVert = 3,
			LowerTrackHorz = 4,
			UpperTrackHorz = 5,
			LowerTrackVert = 6,
			UpperTrackVert = 7,
			GripperHorz = 8,
			GripperVert = 9,
			SizeBox = 10
		}

		public enum ArrowButtonStates
		{
			UpNormal = 1,
			UpHot = 2,
			UpPressed = 3,
			UpDisabled = 4,
			DownNormal = 5,
			DownHot = 6,
			DownPressed = 7,
			DownDisabled = 8,
			LeftNormal = 9,
			LeftHot = 10,
			LeftPressed = 11,
			LeftDisabled = 12,
			RightNormal = 13,
			RightHot = 14,
			RightPressed = 15,
			RightDisabled = 16
		}

		public enum EditParts
		{
			EditText = 1,
			Caret = 2
		}

		public enum EditTextStates
		{
			Normal = 1,
			Hot = 2,
			Selected = 3,
			Disabled = 4,
			Focused = 5,
			ReadOnly = 6,
			Assist = 7
		}

		public enum SizeBoxStates
		{
			RightAlign = 1,
			LeftAlign = 2,
		}
		#endregion
	}
}
