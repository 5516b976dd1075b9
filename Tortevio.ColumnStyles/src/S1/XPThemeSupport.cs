/*
 * Declares the uxtheme.dll entry points used for themed drawing, along with the theme class names
 * passed to OpenThemeData and the numeric part and state ids passed to DrawThemeBackground. A
 * managed Rectangle is passed by reference where the native API expects a RECT. Its four int
 * fields lie in X, Y, Width, Height order, so callers must store the right and bottom edges in
 * Width and Height before the call. The RectangleF overload does this conversion for the clip
 * rectangle, so callers can pass Graphics.ClipBounds directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Tortevio.ColumnStyles.S1
{
	/// <summary>
	/// P/Invoke declarations for the theme API 
	/// </summary>
	internal class XPThemeSupport
	{
		#region Constants (3) 

		//theme classes
		public const string Window = "WINDOW";
		/// <summary>
		/// These class names choose which control's visual style the handle from OpenThemeData
		/// draws.
		/// </summary>
		public const string ComboBox = "COMBOBOX";
		public const string Edit = "EDIT";
		public const string Button = "BUTTON";
		public const string Spin = "SPIN";

		#endregion Constants 

		#region External Methods (13) 

		/// <summary>
		/// Both rectangles are read in left, top, right, bottom order because of the field layout.
		/// A return of zero means S_OK.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="DrawThemeBackground")]
		public static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref Rectangle pRect, ref Rectangle pClipRect);

		/// <summary>
		/// Returns zero when no theme data matches the class list. The class name is marshalled as
		/// a UTF-16 string.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="OpenThemeData")]
		public static extern IntPtr OpenThemeData(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] string pszClassList);

		/// <summary>
		/// In WindowsThemeSupport, every OpenThemeData call is followed by a call here after
		/// drawing or probing.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="CloseThemeData")]
		public static extern int CloseThemeData(IntPtr hTheme);

		/// <summary>
		/// IsAppThemed and IsThemeActive together feed the one-time XP check in
		/// WindowsThemeSupport.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="IsAppThemed")]
		public static extern bool IsAppThemed();

		[DllImport("uxtheme.dll", EntryPoint="IsThemeActive")]
		public static extern bool IsThemeActive();

		[DllImport("uxtheme.dll", EntryPoint="GetThemeAppProperties")]
		public static extern int GetThemeAppProperties();

		/// <summary>
		/// The text flags are marshalled as unsigned 32-bit values, and pRect uses the same
		/// right/bottom layout as DrawThemeBackground.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="DrawThemeText")]
		public static extern int DrawThemeText(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, [MarshalAs(UnmanagedType.LPWStr)] string pszText, int iCharCount, [MarshalAs(UnmanagedType.U4)] int dwTextFlags, [MarshalAs(UnmanagedType.U4)] int dwTextFlags2, ref Rectangle pRect);

		#endregion External Methods 
		#region Public Static Methods (1) 

		/// <summary>
		/// The new implementation takes a normal rectangleF for the clip, since graphics returns it as a float rectangle, the changes made
		/// it much easier to use more XP theme APIs
		/// </summary>
		/// <param name="hTheme"></param>
		/// <param name="hdc"></param>
		/// <param name="iPartId"></param>
		/// <param name="iStateId"></param>
		/// <param name="pRect"></param>
		/// <param name="clipRect"></param>
		public static int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref Rectangle pRect, RectangleF clipRect)
		{
			// Truncate drops the fraction of each coordinate and size. For example, ClipBounds
			// 10.6, 4.2, 100.9, 20.5 becomes 10, 4, 100, 20, and the next two lines then make
			// right 110 and bottom 24.
			Rectangle rect = System.Drawing.Rectangle.Truncate(clipRect);
			rect.Height += rect.Top;
			rect.Width += rect.Left;
			// Passing a Rectangle by ref selects the extern overload rather than this one, so this
			// call does not recurse.
			return DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, ref rect);
		}

		#endregion Public Static Methods 

		#region Enums (6) 

		/// <summary>
		/// Part ids for the BUTTON class: DrawControlButtonRectangle uses PushButton and
		/// DrawCheckBoxRectangle uses CheckBox.
		/// </summary>
		public enum ButtonParts : int
		{
			PushButton = 1,
			RadioButton = 2,
			CheckBox = 3,
			GroupBox = 4,
			UserButton = 5,
		}

		/// <summary>
		/// The states run in blocks of four (Normal, Hot, Pressed, Disabled), with unchecked at 1
		/// to 4, checked at 5 to 8 and mixed at 9 to 12. The drawing code uses only the Normal and
		/// Disabled entries of the first two blocks.
		/// </summary>
		public enum CheckBoxStates : int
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

		/// <summary>
		/// This is the COMBOBOX part the combo-button drawing uses; ComboBoxStates supplies its
		/// state.
		/// </summary>
		public enum ComboBoxParts : int
		{
			DropDownButton =1,
		}

		/// <summary>
		/// The combo-button drawing picks Normal or Disabled from this set, depending on readOnly.
		/// </summary>
		public enum ComboBoxStates : int
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		public enum DownHorzStates : int
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3, 
			Disabled = 4,
		}

		public enum DownStates : int
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		/// <summary>
		/// Border drawing uses the EditText part with the Normal or Disabled entry from
		/// EditTextStates.
		/// </summary>
		public enum EditParts : int
		{
			EditText = 1,
			Caret = 2,
		}

		public enum EditTextStates : int
		{
			Normal = 1,
			Hot = 2,
			Selected = 3,
			Disabled = 4,
			Focused  = 5,
			ReadOnly = 6,
			Assist = 7,
		}

		public enum PushButtonStates : int
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
			Defaulted = 5,
		}

		/// <summary>
		/// The scroll-button drawing chooses between Up and Down, and UpStates supplies the state
		/// id for both.
		/// </summary>
		public enum SpinParts : int
		{
			Up = 1,
			Down = 2,
			UpHorz = 3,
			DownHorz = 4,

		}

		public enum UpHorzStates : int
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		public enum UpStates : int
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
		}

		#endregion Enums 
	}
}
