/*
 * Draws cell chrome (edit borders, combo drop-down buttons, push buttons, spin arrows, check boxes
 * and text) either through the visual-styles API wrapped by XPThemeSupport or, when that path is
 * not taken, through ControlPaint and plain GDI+ lines. Each drawing method consults UseXPThemes,
 * which caches what it finds in two static flags shared by all calls, and the combo-button
 * fallback also reads one of those flags to pick its offsets. The themed branches follow one
 * sequence: convert the target rectangle to right/bottom form, open theme data for a class name,
 * take the HDC from the Graphics, draw the part and state, release the HDC, then close the handle.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles.S1
{
	/// <summary>
	/// Summary description for WindowsThemeSupport.
	/// </summary>
	internal class WindowsThemeSupport
	{
		#region Fields (2)

		/// <summary>
		/// Set once the XP module scan has looped over the process modules, so later calls skip the
		/// scan. The Win32 combo-button fallback also reads it to choose its widths and offsets.
		/// </summary>
		static bool modulesChecked = false;
		/// <summary>
		/// Starts true and is only ever cleared. After the XP scan finds comctl32.dll below major
		/// version 6, or the app unthemed, or no active theme, every later UseXPThemes call returns
		/// false without probing.
		/// </summary>
		static bool themesSupported = true;

		#endregion Fields

		#region Constructors (1)

		public WindowsThemeSupport()
		{
		}

		#endregion Constructors

		#region Private Static Methods (1)

		/// <summary>
		/// Returns true only on OS version 5.1 when a probe theme handle for the WINDOW class
		/// opens; any other version leaves hTheme at zero and yields false. The probe handle is
		/// closed at once, so nothing is held between calls.
		/// </summary>
		private static unsafe bool UseXPThemes()
		{
			IntPtr hTheme = IntPtr.Zero;
			if (themesSupported && OSFeature.Themes != null)
			{
				int majorVersion = System.Environment.OSVersion.Version.Major;
				int minorVersion = System.Environment.OSVersion.Version.Minor;
				if(majorVersion == 5 && minorVersion == 1)		//Win XP
				{
					if(!modulesChecked)
					{
						// Scans the loaded modules for comctl32.dll; its file major version and
						// the uxtheme app and theme checks decide whether themesSupported is
						// cleared. modulesChecked is set on the first pass of the loop, so a
						// non-empty module list marks the scan done even if comctl32.dll is
						// absent.
						ProcessModuleCollection collection = Process.GetCurrentProcess().Modules;
						foreach(ProcessModule module in collection)
						{
							if(module.ModuleName == "comctl32.dll")
							{
								if(module.FileVersionInfo.FileMajorPart < 6)
									themesSupported = false;
								else if(!XPThemeSupport.IsAppThemed() || !XPThemeSupport.IsThemeActive())
									themesSupported = false;
							}
							modulesChecked = true;
						}
					}

					// If a uxtheme call throws, for example because the DLL or an entry point
					// cannot be loaded, the catch leaves hTheme zero and the method reports false
					// instead of propagating the exception.
					try
					{
						IntPtr hWnd = (IntPtr)0;
						hTheme = XPThemeSupport.OpenThemeData(hWnd,"WINDOW");
						XPThemeSupport.CloseThemeData(hTheme);
					}	
					catch
					{
						hTheme = IntPtr.Zero;
					}
				}
			}

			return (hTheme != IntPtr.Zero);
		}

		#endregion Private Static Methods

		#region Public Static Methods (8)

		/// <summary>
		/// These overloads chain down to the six-argument form and fill in defaults: not read-only,
		/// no fill brush, themes requested, and an empty fillRect.
		/// </summary>
		public static void DrawControlBorderRectangle(System.Drawing.Graphics g, Rectangle rect)
		{
			DrawControlBorderRectangle(g, rect, false);
		}

		public static void DrawControlBorderRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly)
		{
			DrawControlBorderRectangle(g, rect, readOnly, null);
		}

		public static void DrawControlBorderRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly, Brush fillBrush)
		{
			DrawControlBorderRectangle(g, rect, readOnly, fillBrush, true);
		}

		/* In XP Themes, the edit control is drawn such that it does not overlap the adjacent control, so that the left and top sides overlap 
		 * the right and bottom sides
		 * */
		public static void DrawControlBorderRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly, Brush fillBrush, bool useXPTheme)
		{
			// An empty fillRect makes the themed branch skip its separate fill step.
			DrawControlBorderRectangle(g, rect, readOnly, fillBrush, useXPTheme, new Rectangle(new Point(0,0),new Size(0,0)));
		}
		/* The adjacent control is not known here, so the left edge of the edit box cannot be placed under the right edge of the 
		 * previous control, hence the drawing is a little off */
		public static unsafe void DrawControlBorderRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly, Brush fillBrush, bool useXPTheme, Rectangle fillRect)
		{
			// useXPTheme lets callers force the ControlPaint fallback; when it is false, && skips
			// UseXPThemes entirely.
			if(useXPTheme && UseXPThemes())		//Use XP drawing
			{
				/* The clipping is done with the ClipBounds of the graphics.
				 * In order to keep the right and bottom sides like windows, the actual rectangle drawn is 
				 * larger than the cell, by one on right and bottom */
				RectangleF clip = g.ClipBounds;
				Rectangle newRect = rect;
				// The native call reads this Rectangle as a RECT, so Width and Height must hold
				// the right and bottom edges. For example, X=10, Y=5, Width=100, Height=20 becomes
				// Width=110 and Height=25.
				newRect.Height += newRect.Top;
				newRect.Width += newRect.Left;

				//Draw the background, must change the drawing based on the state
				string Class = XPThemeSupport.Edit;
				int iPartId = (int)XPThemeSupport.EditParts.EditText;//Specify which part
				int iStateId;
				if(!readOnly)
					iStateId =(int) XPThemeSupport.EditTextStates.Normal;
				else
					iStateId = (int)XPThemeSupport.EditTextStates.Disabled;
				//Get the theme handle
				IntPtr hWnd = (IntPtr)0;
				IntPtr hTheme = XPThemeSupport.OpenThemeData(hWnd, Class);

				IntPtr hDC = g.GetHdc();
				XPThemeSupport.DrawThemeBackground(hTheme, hDC, iPartId, iStateId, ref newRect, clip);
				g.ReleaseHdc(hDC);

				XPThemeSupport.CloseThemeData(hTheme);

				// The fill runs after the themed background, so it paints over the themed interior
				// and leaves only the edge visible.
				if(fillBrush != null)	//Need to draw the cell contents
				{
					if(!fillRect.IsEmpty) 
					{
						// A read-only cell swaps to a Control-coloured brush only when fillRect is
						// used, and that swapped brush then also fills the inset rectangle below.
						if(readOnly)
							fillBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
						g.FillRectangle(fillBrush, fillRect);
					}

					// Insets one pixel on every side; for example, rect 0,0,100,20 gives a fill of
					// 1,1,98,18.
					Rectangle fill = rect;
					fill.X += 1;
					fill.Y += 1;
					fill.Width -= 2;
					fill.Height -= 2;
					g.FillRectangle(fillBrush, fill);
				}
			}
			else
			{
				// The fallback draws two nested one-pixel rings. For example, rect 0,0,100,20
				// gives an inner ring at 1,1,98,18.
				Rectangle topLeftRect = rect;
				Rectangle botRightRect = topLeftRect;
				botRightRect.X += 1;
				botRightRect.Y += 1;
				botRightRect.Width -= 2;
				botRightRect.Height -= 2;

				// The inner ring is ControlDarkDark on the left and top and Control on the right
				// and bottom. The outer ring that follows is ControlDark on the left and top and
				// ControlLightLight on the right and bottom, which together form a two-pixel
				// sunken edge.
				ControlPaint.DrawBorder(g, botRightRect,
					Color.FromKnownColor(KnownColor.ControlDarkDark),1, ButtonBorderStyle.Solid,
					Color.FromKnownColor(KnownColor.ControlDarkDark),1, ButtonBorderStyle.Solid,
					Color.FromKnownColor(KnownColor.Control),1, ButtonBorderStyle.Solid,
					Color.FromKnownColor(KnownColor.Control),1, ButtonBorderStyle.Solid);

				ControlPaint.DrawBorder(g, topLeftRect,
					Color.FromKnownColor(KnownColor.ControlDark),1, ButtonBorderStyle.Solid,
					Color.FromKnownColor(KnownColor.ControlDark),1, ButtonBorderStyle.Solid,
					Color.FromKnownColor(KnownColor.ControlLightLight),1, ButtonBorderStyle.Solid,
					Color.FromKnownColor(KnownColor.ControlLightLight),1, ButtonBorderStyle.Solid);

				if(fillBrush != null)
				{
					// Insets once more inside the inner ring, so the example rect 0,0,100,20 is
					// filled at 2,2,96,16.
					Rectangle fill = botRightRect;
					fill.X += 1;
					fill.Y += 1;
					fill.Width -= 2;
					fill.Height -= 2;
					g.FillRectangle(fillBrush, fill);
				}
			}
		}

		/// <summary>
		/// These overloads default isSmallButton and rightToLeft to false.
		/// </summary>
		public static void DrawControlComboButtonRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly)
		{
			DrawControlComboButtonRectangle(g, rect, readOnly, false);
		}


		public static void DrawControlComboButtonRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly, bool isSmallButton)
		{
			DrawControlComboButtonRectangle(g, rect, readOnly, isSmallButton, false);
		}
		public static unsafe void DrawControlComboButtonRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly, bool isSmallButton, bool rightToLeft)
		{
			// This method consults only the theme check; unlike the border and button methods,
			// callers have no switch to force the fallback.
			if(UseXPThemes())		//Use XP drawing
			{
				Rectangle newRect = rect;
				// Small buttons take a 17-pixel strip at the right edge, or start one pixel in for
				// right-to-left. For example, X=0 and Width=100 give X=83 and Width=17, so the
				// right edge becomes 100 after conversion.
				if(isSmallButton)
				{
					if(rightToLeft)
						newRect.X += 1;
					else
						newRect.X += rect.Width - 17;
					newRect.Width = 17;
				}
				else
				{
					// Full-size buttons sit one pixel further left and one pixel in from the top
					// and bottom. For example, 0,0,100,20 gives X=82, Y=1, Width=17, Height=18,
					// which is right 99 and bottom 19 after conversion.
					if(rightToLeft)
						newRect.X += 1;
					else
						newRect.X += rect.Width - 18;
					newRect.Width = 17;
					newRect.Y += 1;
					newRect.Height -= 2;
				}

				// Converts to right/bottom form for the RECT layout the native call reads.
				newRect.Height += newRect.Top;
				newRect.Width += newRect.Left;

				RectangleF clip = g.ClipBounds;

				//Draw the background, must change the drawing based on the state

				string Class = XPThemeSupport.ComboBox;
				int iPartId = (int)XPThemeSupport.ComboBoxParts.DropDownButton;//Specify which part
				int iStateId;
				if(!readOnly)
					iStateId =(int) XPThemeSupport.ComboBoxStates.Normal;
				else
					iStateId = (int)XPThemeSupport.ComboBoxStates.Disabled;
				//Get the theme handle
				IntPtr hWnd = (IntPtr)0;
				IntPtr hTheme = XPThemeSupport.OpenThemeData(hWnd, Class);

				IntPtr hDC = g.GetHdc();
				XPThemeSupport.DrawThemeBackground(hTheme, hDC, iPartId, iStateId, ref newRect, clip);
				g.ReleaseHdc(hDC);

				XPThemeSupport.CloseThemeData(hTheme);
			}
			else	//Revert to Win32
			{
				// The offsets here depend on modulesChecked, which is true only after a scan has
				// run on version 5.1; in every other case the first set of values applies.
				Rectangle newRect = rect;
				if(isSmallButton)
				{
					if(!modulesChecked)
					{
						if(rightToLeft)
							newRect.X += 3;
						else
							newRect.X += rect.Width - 16;
						newRect.Width = 16;
					}
					else
					{
						if(rightToLeft)
							newRect.X += 3;
						else
							newRect.X += rect.Width - 17;
						newRect.Width = 17;
					}
				}
				else
				{
					// For X=0 and Width=100, left-to-right: before a scan this gives X=82 and
					// Width=16, and after one it gives X=81 and Width=17. Both trim two pixels
					// from the top and bottom.
					if(!modulesChecked)
					{
						if(rightToLeft)
							newRect.X += 3;
						else
							newRect.X += rect.Width - 18;
						newRect.Width = 16;
						newRect.Y += 2;
						newRect.Height -= 4;
					}
					else
					{
						if(rightToLeft)
							newRect.X += 3;
						else
							newRect.X += rect.Width - 19;
						newRect.Width = 17;
						newRect.Y += 2;
						newRect.Height -= 4;
					}
				}

				// Read-only maps to ButtonState.Inactive; otherwise the button is drawn as Normal.
				ControlPaint.DrawComboButton(g, newRect, (readOnly?ButtonState.Inactive:ButtonState.Normal));
			}

		}

		/// <summary>
		/// These overloads default to no back brush and to themes requested.
		/// </summary>
		public static void DrawControlButtonRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly)
		{
			DrawControlButtonRectangle(g, rect, readOnly, null);
		}

		public static void DrawControlButtonRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly, Brush backBrush)
		{
			DrawControlButtonRectangle(g, rect, readOnly, backBrush, true);
		}
		public static unsafe void DrawControlButtonRectangle(System.Drawing.Graphics g, Rectangle rect, bool readOnly, Brush backBrush, bool useXPTheme)
		{
			// The non-short-circuit & evaluates UseXPThemes, including its one-time scan, even
			// when useXPTheme is false.
			if(useXPTheme & UseXPThemes())		//Use XP drawing
			{
				Rectangle newRect = rect;
				// Converts to right/bottom form for the RECT layout the native call reads.
				newRect.Height += newRect.Top;
				newRect.Width += newRect.Left;

				RectangleF clip = g.ClipBounds;

				//Draw the background, must change the drawing based on the state
				string Class = XPThemeSupport.Button;
				int iPartId = (int)XPThemeSupport.ButtonParts.PushButton;//Specify which part
				int iStateId;
				if(!readOnly)
					iStateId =(int) XPThemeSupport.PushButtonStates.Normal;
				else
					iStateId = (int)XPThemeSupport.PushButtonStates.Disabled;
				//Get the theme handle
				IntPtr hWnd = (IntPtr)0;
				IntPtr hTheme = XPThemeSupport.OpenThemeData(hWnd, Class);

				IntPtr hDC = g.GetHdc();
				XPThemeSupport.DrawThemeBackground(hTheme, hDC, iPartId, iStateId, ref newRect, clip);
				g.ReleaseHdc(hDC);

				XPThemeSupport.CloseThemeData(hTheme);
			}
			else
			{
				// A null backBrush or one that is not a SolidBrush falls back to the Control
				// colour. semiColor keeps the RGB values at half the alpha; for example, alpha 255
				// becomes 127.
				SolidBrush sBrush = backBrush as SolidBrush;
				Color fillColor = sBrush != null ? sBrush.Color : Color.FromKnownColor(KnownColor.Control);
				Color semiColor = Color.FromArgb(fillColor.A/2,fillColor);
				Brush fillBrush = new SolidBrush(fillColor);

				// Only an exact match with the KnownColor Control value takes the system-style
				// bevel branch.
				bool isDefaultColor = (fillColor == Color.FromKnownColor(KnownColor.Control));
				// Lines are drawn from X to X+Width, so Width and Height drop by one to keep them
				// inside rect. For example, 0,0,20,20 gives an outer ring spanning 0 to 19 and
				// rectCopy 1,1,17,17, whose lines span 1 to 18.
				Rectangle newRect = rect;
				newRect.Width -= 1;
				newRect.Height -= 1;
				Rectangle rectCopy = newRect;
				rectCopy.X += 1;
				rectCopy.Y += 1;
				rectCopy.Width -= 2;
				rectCopy.Height -= 2;

				// The default look is a raised bevel: the outer ring is ControlLightLight on the
				// left and top and ControlDarkDark on the right and bottom, and the inner ring is
				// Control and then ControlDark.
				if(isDefaultColor)
				{
					Pen bShadow = new Pen(Color.FromKnownColor(KnownColor.ControlLightLight), 1);
					Pen rShadow = new Pen(Color.FromKnownColor(KnownColor.ControlDarkDark), 1);

					g.DrawLine(bShadow, newRect.X, newRect.Y, newRect.X, newRect.Y + newRect.Height);
					g.DrawLine(bShadow, newRect.X,newRect.Y, newRect.X + newRect.Width, newRect.Y);
					g.DrawLine(rShadow, newRect.X + newRect.Width, newRect.Y, newRect.X + newRect.Width, newRect.Y + newRect.Height);
					g.DrawLine(rShadow, newRect.X, newRect.Y + newRect.Height, newRect.X + newRect.Width, newRect.Y + newRect.Height);

					Pen fLine = new Pen(Color.FromKnownColor(KnownColor.Control), 1);
					Pen fLine2 = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1);
					g.DrawLine(fLine, rectCopy.X, rectCopy.Y, rectCopy.X, rectCopy.Y + rectCopy.Height);
					g.DrawLine(fLine, rectCopy.X, rectCopy.Y, rectCopy.X + rectCopy.Width, rectCopy.Y);
					g.DrawLine(fLine2, rectCopy.X + rectCopy.Width, rectCopy.Y, rectCopy.X + rectCopy.Width, rectCopy.Y + rectCopy.Height);
					g.DrawLine(fLine2, rectCopy.X, rectCopy.Y + rectCopy.Height, rectCopy.X + rectCopy.Width, rectCopy.Y + rectCopy.Height);
				}
				else
				{
					// For a custom colour, the outer ring uses the half-alpha fill colour on the
					// left and top and black on the right and bottom; the inner ring uses the full
					// fill colour and then black.
					Pen inStyle1 = new Pen(semiColor, 1);
					Pen inStyle2 = new Pen(Color.Black, 1);

					g.DrawLine(inStyle1, newRect.X, newRect.Y, newRect.X, newRect.Y + newRect.Height);
					g.DrawLine(inStyle1, newRect.X,newRect.Y, newRect.X + newRect.Width, newRect.Y);
					g.DrawLine(inStyle2, newRect.X + newRect.Width, newRect.Y, newRect.X + newRect.Width, newRect.Y + newRect.Height);
					g.DrawLine(inStyle2, newRect.X, newRect.Y + newRect.Height, newRect.X + newRect.Width, newRect.Y + newRect.Height);

					Pen outStyle1 = new Pen(fillColor, 1);
					Pen outStyle2 = new Pen(Color.Black, 1);
					g.DrawLine(outStyle1, rectCopy.X, rectCopy.Y, rectCopy.X, rectCopy.Y + rectCopy.Height);
					g.DrawLine(outStyle1, rectCopy.X, rectCopy.Y, rectCopy.X + rectCopy.Width, rectCopy.Y);
					g.DrawLine(outStyle2, rectCopy.X + rectCopy.Width, rectCopy.Y, rectCopy.X + rectCopy.Width, rectCopy.Y + rectCopy.Height);
					g.DrawLine(outStyle2, rectCopy.X, rectCopy.Y + rectCopy.Height, rectCopy.X + rectCopy.Width, rectCopy.Y + rectCopy.Height);
				}
				// The fill is drawn last over rectCopy, using a new brush built from fillColor.
				g.FillRectangle(fillBrush, rectCopy);
			}
		}

		/// <summary>
		/// Windows Themes Draw Scroll Button
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="style"></param>
		/// <param name="buttonState"></param>
		public static unsafe void DrawScrollButton(System.Drawing.Graphics g, Rectangle rect, ScrollButton style, ButtonState buttonState)
		{
			// Up maps to the spin Up part, and every other ScrollButton value maps to Down. The
			// themed branch uses the Normal state without exception, so buttonState affects only
			// the ControlPaint fallback.
			if(UseXPThemes())		//Use XP drawing
			{
				Rectangle newRect = rect;
				newRect.Height += newRect.Top;
				newRect.Width += newRect.Left;

				//Draw the background
				string Class = XPThemeSupport.Spin;
				int iPartId;
				if(style != ScrollButton.Up)
					iPartId = (int)XPThemeSupport.SpinParts.Down;//Specify which part
				else
					iPartId  = (int)XPThemeSupport.SpinParts.Up;
				int iStateId = (int)XPThemeSupport.UpStates.Normal;
				RectangleF clip = g.ClipBounds;

				//Get the theme handle
				IntPtr hWnd = (IntPtr)0;
				IntPtr hTheme = XPThemeSupport.OpenThemeData(hWnd, Class);

				IntPtr hDC = g.GetHdc();
				XPThemeSupport.DrawThemeBackground(hTheme, hDC, iPartId, iStateId, ref newRect, clip);
				g.ReleaseHdc(hDC);
				XPThemeSupport.CloseThemeData(hTheme);
			}
			else	//Revert to Win32
			{
				ControlPaint.DrawScrollButton(g, rect, style, buttonState);
			}
		}
		/// <summary>
		/// Works like the ButtonState overload, except that readOnly selects the Disabled spin
		/// state in the themed branch and Inactive in the fallback.
		/// </summary>
		public static unsafe void DrawScrollButton(System.Drawing.Graphics g, Rectangle rect, ScrollButton style, bool readOnly)
		{
			if(UseXPThemes())		//Use XP drawing
			{
				Rectangle newRect = rect;
				newRect.Height += newRect.Top;
				newRect.Width += newRect.Left;

				//Draw the background, must change the drawing based on the state
				string Class = XPThemeSupport.Spin;
				int iPartId;
				if(style != ScrollButton.Up)
					iPartId = (int)XPThemeSupport.SpinParts.Down;//Specify which part
				else
					iPartId  = (int)XPThemeSupport.SpinParts.Up;
				int iStateId;
				if(!readOnly)
					iStateId =(int) XPThemeSupport.UpStates.Normal;
				else
					iStateId = (int)XPThemeSupport.UpStates.Disabled;
				RectangleF clip = g.ClipBounds;

				//Get the theme handle
				IntPtr hWnd = (IntPtr)0;
				IntPtr hTheme = XPThemeSupport.OpenThemeData(hWnd, Class);

				IntPtr hDC = g.GetHdc();
				XPThemeSupport.DrawThemeBackground(hTheme, hDC, iPartId, iStateId, ref newRect, clip);
				g.ReleaseHdc(hDC);
				XPThemeSupport.CloseThemeData(hTheme);
			}
			else	//Revert to Win32
			{
				ControlPaint.DrawScrollButton(g, rect, style, (readOnly?ButtonState.Inactive:ButtonState.Normal));
			}
		}


		/// <summary>
		/// Draw a check box
		/// </summary>
		/// <param name="g">Graphics to draw on</param>
		/// <param name="rect">The Size of the drawn CheckBox</param>
		/// <param name="buttonState">State of the check box, Inderteminate and checked</param>
		public static void DrawCheckBoxRectangle(System.Drawing.Graphics g, Rectangle rect, ButtonState buttonState)
		{
			// Defaults to not read-only.
			DrawCheckBoxRectangle(g,rect,buttonState, false);
		}

		public static unsafe void DrawCheckBoxRectangle(System.Drawing.Graphics g, Rectangle rect, ButtonState buttonState, bool readOnly)
		{
			if(UseXPThemes())		//Use XP drawing
			{
				// The themed box grows one pixel on every side before conversion. For example,
				// 10,10,13,13 becomes 9,9,15,15, and then right=24 and bottom=24.
				Rectangle newRect = rect;
				newRect.X -= 1;
				newRect.Y -= 1;
				newRect.Width += 2;
				newRect.Height += 2;
				newRect.Height += newRect.Top;
				newRect.Width += newRect.Left;

				//Draw the background, must change the drawing based on the state
				string Class = XPThemeSupport.Button;
				int iPartId = (int)XPThemeSupport.ButtonParts.CheckBox;//Specify which part
				int iStateId;
                
				// Only an exact ButtonState.Checked selects a checked state; any other value,
				// including Checked combined with other flags, draws unchecked.
				if(readOnly)
				{
					if(buttonState == ButtonState.Checked)
						iStateId = (int)XPThemeSupport.CheckBoxStates.CheckedDisabled;
					else
						iStateId = (int)XPThemeSupport.CheckBoxStates.UncheckedDisabled;
				}
				else
				{
					if(buttonState == ButtonState.Checked)
						iStateId = (int)XPThemeSupport.CheckBoxStates.CheckedNormal;
					else
						iStateId = (int)XPThemeSupport.CheckBoxStates.UncheckedNormal;
				}
				RectangleF clip = g.ClipBounds;

				//Get the theme handle
				IntPtr hWnd = (IntPtr)0;
				IntPtr hTheme = XPThemeSupport.OpenThemeData(hWnd, Class);

				IntPtr hDC = g.GetHdc();
				XPThemeSupport.DrawThemeBackground(hTheme, hDC, iPartId, iStateId, ref newRect, clip);
				g.ReleaseHdc(hDC);
				XPThemeSupport.CloseThemeData(hTheme);
			}
			else	//Revert to Win32
			{
				// The fallback uses rect unchanged, so it is one pixel smaller on every side than
				// the themed drawing.
				ControlPaint.DrawCheckBox(g,rect, buttonState);
			}
		}

		/// <summary>
		/// Passes the caller's brush and format straight through, with no read-only handling.
		/// </summary>
		public static void DrawText(System.Drawing.Graphics g, string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
		{
			g.DrawString(text, font, brush, bounds, format);
		}

		/// <summary>
		/// Draw text, grayed is the cell is readonly.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <param name="brush"></param>
		/// <param name="bounds"></param>
		/// <param name="format"></param>
		/// <param name="readOnly"></param>
		public static void DrawText(System.Drawing.Graphics g, string text, Font font, Brush brush, RectangleF bounds, StringFormat format, bool readOnly)
		{
			// brush must be a SolidBrush, or the cast throws. Copying the brush lets the grey
			// read-only colour be applied without altering the caller's brush.
			SolidBrush sBrush = new SolidBrush(((SolidBrush)brush).Color);
			if(readOnly)
				sBrush.Color = Color.FromKnownColor(KnownColor.GrayText);				
			// A null format selects the DrawString overload that takes no StringFormat.
			if(format == null)
				g.DrawString(text, font, sBrush, bounds);
			else
				g.DrawString(text, font, sBrush, bounds, format);
		}

		#endregion Public Static Methods
	}
}
