/*
 * Paints edit boxes, combo borders, buttons, spin and scroll bar parts, check boxes and text. Each
 * part uses the visual-styles API through XPThemeSupport when theming is detected, and falls back
 * to ControlPaint and plain GDI+ drawing otherwise. Every themed path follows the same sequence:
 * open theme data for a class name, take the HDC from the Graphics, draw the background, release
 * the HDC, then close the theme. IsThemingActive caches what it detects in static flags, and a
 * five-second timer clears the cache so that theme changes are picked up. The scroll bar methods
 * read the cached scroll bar flag directly instead of running detection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles.S2
{
    /// <summary>
    ///     Utility functions for drawing themed controls.
    /// </summary>
    internal class ThemePainter
    {
        /// <summary>
        /// Set once the loaded-module scan in IsThemingActive has run; the recheck timer clears it
        /// so the scan runs again.
        /// </summary>
        static bool modulesChecked = false;
        /// <summary>
        /// Goes false when the scan finds an older comctl32 or an inactive theme; the timer resets
        /// it to true.
        /// </summary>
        static bool themesAvailable = true;
        /// <summary>
        /// Only written by IsThemingActive and never reset by the timer, so scroll bar theming
        /// stays off until some other themed draw has run detection.
        /// </summary>
        static bool scrollBarThemeSupported = false;
        static Timer recheckTimer;

        /// <summary>
        /// Builds the recheck timer disabled. IsThemingActive switches it on, after which every
        /// 5000 ms tick clears the cached detection.
        /// </summary>
        static ThemePainter()
        {
            recheckTimer = new Timer();
            recheckTimer.Enabled = false;
            recheckTimer.Interval = 5000;
            recheckTimer.Tick += new EventHandler(TimerTicked);
        }

        /// <summary>
        /// Clears the cached module check and re-allows theming, so the next IsThemingActive call
        /// scans the modules again.
        /// </summary>
        static void TimerTicked(object sender, EventArgs e)
        {
            modulesChecked = false;
            themesAvailable = true;
        }

        /// <summary>
        /// Returns false unless the OS reports version 5.1 and OSFeature.Themes is non-null.
        /// Otherwise the final answer comes from whether OpenThemeData for "WINDOW" returns a
        /// non-zero handle, so the module flags set during the same call do not by themselves
        /// decide the result.
        /// </summary>
        static bool IsThemingActive()
        {
            System.IntPtr theme = System.IntPtr.Zero;
            if (themesAvailable && OSFeature.Themes != null)
            {
                int major = System.Environment.OSVersion.Version.Major;
                int minor = System.Environment.OSVersion.Version.Minor;
                if (major == 5 && minor == 1)
                {
                    // Starting the timer here means cached results are only refreshed while
                    // theming is being queried.
                    recheckTimer.Enabled = true;
                    if (!modulesChecked)
                    {
                        System.Diagnostics.ProcessModuleCollection modules = System.Diagnostics.Process.GetCurrentProcess().Modules;
                        foreach (System.Diagnostics.ProcessModule module in modules)
                        {
                            // Only comctl32.dll decides the flags; a major file version below 6
                            // means themes cannot be used.
                            if (module.ModuleName == "comctl32.dll")
                            {
                                if (module.FileVersionInfo.FileMajorPart < 6)
                                {
                                    themesAvailable = false;
                                }
                                else
                                {
                                    if (!XPThemeSupport.IsAppThemed() || !XPThemeSupport.IsThemeActive())
                                    {
                                        themesAvailable = false;
                                        scrollBarThemeSupported = false;
                                    }
                                    else
                                        scrollBarThemeSupported = true;
                                }
                            }
                            modulesChecked = true;
                        }
                    }
                    try
                    {
                        // The handle is only probed and closed again. Any exception from the call
                        // is caught and counted as no theming.
                        theme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, "WINDOW");
                        XPThemeSupport.CloseThemeData(theme);
                    }
                    catch
                    {
                        theme = System.IntPtr.Zero;
                    }
                }
            }
            return (theme != System.IntPtr.Zero);
        }

        /// <summary>
        /// Draws a writable box with no fill, themed when possible.
        /// </summary>
        public static void DrawEditBox(Graphics g, Rectangle rect)
        {
            DrawEditBox(g, rect, false, null);
        }

        public static void DrawEditBox(Graphics g, Rectangle rect, bool readOnly)
        {
            DrawEditBox(g, rect, readOnly, null);
        }

        public static void DrawEditBox(Graphics g, Rectangle rect, bool readOnly, Brush fillBrush)
        {
            DrawEditBox(g, rect, readOnly, fillBrush, true);
        }

        /// <summary>
        /// Passing false for useXPTheme forces the classic border even when theming is active.
        /// </summary>
        public static void DrawEditBox(Graphics g, Rectangle rect, bool readOnly, Brush fillBrush, bool useXPTheme)
        {
            if (useXPTheme && IsThemingActive())
            {
                RectangleF vr = g.ClipBounds;
                Rectangle r = rect;
                // Turns Height and Width into bottom and right coordinates so the four fields read
                // as left, top, right, bottom. For example, X=10, Y=5, W=80, H=20 becomes right 90
                // and bottom 25.
                r.Height += r.Top;
                r.Width += r.Left;
                string @class = "EDIT";
                int partId = 1;
                // A read-only box selects state 4, otherwise state 1.
                int stateId = !readOnly ? 1 : 4;
                System.IntPtr hTheme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, @class);
                System.IntPtr hDC = g.GetHdc();
                XPThemeSupport.DrawThemeBackground(hTheme, hDC, partId, stateId, ref r, vr);
                // The HDC must be released before the Graphics is used again, which is why the
                // fill comes after this line.
                g.ReleaseHdc(hDC);
                XPThemeSupport.CloseThemeData(hTheme);
                if (fillBrush != null)
                {
                    // The themed fill is inset one pixel on every side, leaving the themed frame
                    // visible.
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
                // The classic look stacks two one-pixel borders: the outer one on rect and the
                // inner one one pixel in. Example: rect 0,0,100,20 gives the inner border at
                // 1,1,98,18.
                Rectangle rect1 = rect;
                rect1.X += 1;
                rect1.Y += 1;
                rect1.Width -= 2;
                rect1.Height -= 2;
                // DrawBorder takes colours in left, top, right, bottom order. Darker left and top
                // edges with lighter right and bottom edges give a sunken frame.
                ControlPaint.DrawBorder(g, rect1, Color.FromKnownColor(KnownColor.ControlDarkDark), 1, ButtonBorderStyle.Solid, Color.FromKnownColor(KnownColor.ControlDarkDark), 1, ButtonBorderStyle.Solid, Color.FromKnownColor(KnownColor.Control), 1, ButtonBorderStyle.Solid, Color.FromKnownColor(KnownColor.Control), 1, ButtonBorderStyle.Solid);
                ControlPaint.DrawBorder(g, rect, Color.FromKnownColor(KnownColor.ControlDark), 1, ButtonBorderStyle.Solid, Color.FromKnownColor(KnownColor.ControlDark), 1, ButtonBorderStyle.Solid, Color.FromKnownColor(KnownColor.ControlLightLight), 1, ButtonBorderStyle.Solid, Color.FromKnownColor(KnownColor.ControlLightLight), 1, ButtonBorderStyle.Solid);
                if (fillBrush != null)
                {
                    // The fill sits inside both borders. Continuing the example, it covers
                    // 2,2,96,16.
                    Rectangle fill = rect1;
                    fill.X += 1;
                    fill.Y += 1;
                    fill.Width -= 2;
                    fill.Height -= 2;
                    g.FillRectangle(fillBrush, fill);
                }
            }
        }

        /// <summary>
        /// Themed mode draws the COMBOBOX background. Classic mode draws a whole combo drop-down
        /// button in rect, greyed when read-only.
        /// </summary>
        public static void DrawComboBoxBorder(Graphics g, Rectangle rect, bool readOnly)
        {
            if (IsThemingActive())
            {
                RectangleF vr = g.ClipBounds;
                Rectangle r = rect;
                r.Height += r.Top;
                r.Width += r.Left;
                string @class = "COMBOBOX";
                int partId = 1;
                int stateId = !readOnly ? 1 : 4;
                System.IntPtr hTheme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, @class);
                System.IntPtr hDC = g.GetHdc();
                XPThemeSupport.DrawThemeBackground(hTheme, hDC, partId, stateId, ref r, vr);
                g.ReleaseHdc(hDC);
                XPThemeSupport.CloseThemeData(hTheme);
            }
            else
            {
                ControlPaint.DrawComboButton(g, rect, (readOnly) ? ButtonState.Inactive : ButtonState.Normal);
            }
        }

        /// <summary>
        /// Classic mode maps readOnly to ButtonState.Inactive, the same mapping the other classic
        /// fallbacks use.
        /// </summary>
        public static void DrawButton(Graphics g, Rectangle rect, bool readOnly)
        {
            if (IsThemingActive())
            {
                RectangleF vr = g.ClipBounds;
                Rectangle r = rect;
                r.Height += r.Top;
                r.Width += r.Left;
                string @class = "BUTTON";
                int partId = 1;
                int stateId = !readOnly ? 1 : 4;
                System.IntPtr hTheme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, @class);
                System.IntPtr hDC = g.GetHdc();
                XPThemeSupport.DrawThemeBackground(hTheme, hDC, partId, stateId, ref r, vr);
                g.ReleaseHdc(hDC);
                XPThemeSupport.CloseThemeData(hTheme);
            }
            else
            {
                ControlPaint.DrawButton(g, rect, (readOnly) ? ButtonState.Inactive : ButtonState.Normal);
            }
        }

        /// <summary>
        /// Convenience overload that always tries the themed path first.
        /// </summary>
        public static void DrawSpinButton(Graphics g, Rectangle rect, ScrollButton style, bool readOnly)
        {
            DrawSpinButton(g, rect, style, readOnly, true);
        }

        public static void DrawSpinButton(Graphics g, Rectangle rect, ScrollButton style, bool readOnly, bool useXPTheme)
        {
            if (useXPTheme && IsThemingActive())
            {
                RectangleF vr = g.ClipBounds;
                Rectangle r = rect;
                r.Height += r.Top;
                r.Width += r.Left;
                string @class = "SPIN";
                // Up selects part 1; any other ScrollButton value selects part 2.
                int partId = (style == ScrollButton.Up) ? 1 : 2;
                int stateId = !readOnly ? 1 : 4;
                System.IntPtr hTheme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, @class);
                System.IntPtr hDC = g.GetHdc();
                XPThemeSupport.DrawThemeBackground(hTheme, hDC, partId, stateId, ref r, vr);
                g.ReleaseHdc(hDC);
                XPThemeSupport.CloseThemeData(hTheme);
            }
            else
            {
                ControlPaint.DrawScrollButton(g, rect, style, (readOnly) ? ButtonState.Inactive : ButtonState.Normal);
            }
        }

        public static void DrawScrollBarButton(Graphics g, Rectangle rect, ScrollButton style, bool readOnly)
        {
            DrawScrollBarButton(g, rect, style, readOnly, true);
        }

        /// <summary>
        /// Depends on scrollBarThemeSupported rather than IsThemingActive, so it stays classic
        /// until another themed call has set that flag.
        /// </summary>
        public static void DrawScrollBarButton(Graphics g, Rectangle rect, ScrollButton style, bool readOnly, bool useXPTheme)
        {
            if (useXPTheme && scrollBarThemeSupported)
            {
                RectangleF vr = g.ClipBounds;
                Rectangle r = rect;
                r.Height += r.Top;
                r.Width += r.Left;
                string @class = "SCROLLBAR";
                int partId = 1;
                // The state combines direction and read-only: Up gives 1, or 4 when read-only; any
                // other direction gives 5, or 8 when read-only.
                int stateId = (readOnly) ? ((style == ScrollButton.Up) ? 4 : 8) : ((style == ScrollButton.Up) ? 1 : 5);
                System.IntPtr hTheme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, @class);
                System.IntPtr hDC = g.GetHdc();
                XPThemeSupport.DrawThemeBackground(hTheme, hDC, partId, stateId, ref r, vr);
                g.ReleaseHdc(hDC);
                XPThemeSupport.CloseThemeData(hTheme);
            }
            else
            {
                // The classic button is trimmed one pixel on the left. When taller than 16 pixels
                // it also loses one pixel of height, from the bottom for Up and from the top
                // otherwise. Example: Y=0, H=20 for Down becomes Y=1, H=19.
                if (style == ScrollButton.Up)
                {
                    if (rect.Height > 16)
                        rect.Height -= 1;
                    rect.X += 1;
                    rect.Width -= 1;
                }
                else
                {
                    if (rect.Height > 16)
                    {
                        rect.Y += 1;
                        rect.Height -= 1;
                    }
                    rect.X += 1;
                    rect.Width -= 1;
                }
                ControlPaint.DrawScrollButton(g, rect, style, (readOnly) ? ButtonState.Inactive : ButtonState.Normal);
            }
        }

        public static void DrawScrollBarThumb(Graphics g, Rectangle rect, bool vertical, bool readOnly)
        {
            DrawScrollBarThumb(g, rect, vertical, readOnly, true);
        }

        /// <summary>
        /// Themed mode picks part 7 for a vertical thumb and part 5 otherwise. The state is always
        /// 1, so readOnly has no effect there.
        /// </summary>
        public static void DrawScrollBarThumb(Graphics g, Rectangle rect, bool vertical, bool readOnly, bool useXPTheme)
        {
            if (useXPTheme && scrollBarThemeSupported)
            {
                RectangleF vr = g.ClipBounds;
                Rectangle r = rect;
                r.Height += r.Top;
                r.Width += r.Left;
                string @class = "SCROLLBAR";
                int partId = (vertical) ? 7 : 5;
                int stateId = 1;
                System.IntPtr hTheme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, @class);
                System.IntPtr hDC = g.GetHdc();
                XPThemeSupport.DrawThemeBackground(hTheme, hDC, partId, stateId, ref r, vr);
                g.ReleaseHdc(hDC);
                XPThemeSupport.CloseThemeData(hTheme);
            }
            else
            {
                // The classic thumb is inset one pixel on the left and extended one pixel above
                // and below. For example, Y=10, H=30 becomes Y=9, H=32.
                rect.X += 1;
                rect.Width -= 1;
                rect.Y -= 1;
                rect.Height += 2;
                // A 50% hatch of Window and Control colours shades the area instead of drawing a
                // raised thumb.
                HatchBrush hBrush = new HatchBrush(HatchStyle.Percent50, Color.FromKnownColor(KnownColor.Window), Color.FromKnownColor(KnownColor.Control));
                g.FillRectangle(hBrush, rect);
            }
        }

        /// <summary>
        /// Draws an editable, non-hot check box.
        /// </summary>
        public static void DrawCheckBox(Graphics g, Rectangle rect, ButtonState buttonState)
        {
            DrawCheckBox(g, rect, buttonState, false);
        }

        public static void DrawCheckBox(Graphics g, Rectangle rect, ButtonState buttonState, bool readOnly)
        {
            DrawCheckBox(g, rect, buttonState, readOnly, false);
        }

        /// <summary>
        /// Themed mode uses part 3 of BUTTON and maps buttonState, readOnly and isHot to a state
        /// number. Classic mode uses ControlPaint.
        /// </summary>
        public static void DrawCheckBox(Graphics g, Rectangle rect, ButtonState buttonState, bool readOnly, bool isHot)
        {
            if (IsThemingActive())
            {
                RectangleF vr = g.ClipBounds;
                Rectangle r = rect;
                r.Height += r.Top;
                r.Width += r.Left;
                string @class = "BUTTON";
                int partId = 3;
                int stateId;

                // Read-only ignores isHot. Normal gives 4, Checked gives 8, and Inactive or any
                // other value gives 12.
                if (readOnly)
                {
                    switch (buttonState)
                    {
                        case ButtonState.Normal:
                            stateId = 4;
                            break;
                        case ButtonState.Inactive:
                            stateId = 12;
                            break;
                        case ButtonState.Checked:
                            stateId = 8;
                            break;
                        default:
                            stateId = 12;
                            break;
                    }
                }
                else
                {
                    // Editable boxes use 1/2 for Normal, 5/6 for Checked and 9/10 for Inactive or
                    // anything else, where the second number of each pair is the hot state.
                    switch (buttonState)
                    {
                        case ButtonState.Normal:
                            if (isHot)
                                stateId = 2;
                            else
                                stateId = 1;
                            break;
                        case ButtonState.Inactive:
                            if (isHot)
                                stateId = 10;
                            else
                                stateId = 9;
                            break;
                        case ButtonState.Checked:
                            if (isHot)
                                stateId = 6;
                            else
                                stateId = 5;
                            break;
                        default:
                            if (isHot)
                                stateId = 10;
                            else
                                stateId = 9;
                            break;
                    }
                }
                System.IntPtr hTheme = XPThemeSupport.OpenThemeData(System.IntPtr.Zero, @class);
                System.IntPtr hDC = g.GetHdc();
                XPThemeSupport.DrawThemeBackground(hTheme, hDC, partId, stateId, ref r, vr);
                g.ReleaseHdc(hDC);
                XPThemeSupport.CloseThemeData(hTheme);
            }
            else
            {
                // Inactive is drawn as a checked mixed (indeterminate) box instead of a greyed
                // one.
                if (buttonState == ButtonState.Inactive)
                    ControlPaint.DrawMixedCheckBox(g, rect, ButtonState.Checked);
                else
                {
                    // Read-only adds the Inactive flag to the existing state bits, so a checked
                    // read-only box is drawn checked and greyed.
                    if (readOnly && buttonState != ButtonState.Inactive)
                        buttonState |= ButtonState.Inactive;
                    ControlPaint.DrawCheckBox(g, rect, buttonState);
                }
            }
        }

        /// <summary>
        /// Plain pass-through to Graphics.DrawString with no read-only handling.
        /// </summary>
        public static void DrawString(Graphics g, string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            g.DrawString(text, font, brush, bounds, format);
        }

        public static void DrawString(Graphics g, string text, Font font, Brush brush, RectangleF bounds, StringFormat format, bool readOnly)
        {
            // The cast throws InvalidCastException unless brush is a SolidBrush. A new brush is
            // made so that recolouring it leaves the caller's brush unchanged.
            Brush newBrush = new SolidBrush(((SolidBrush)brush).Color);
            // Read-only text always uses the system GrayText colour, whatever colour the brush
            // had.
            if (readOnly)
                ((SolidBrush)newBrush).Color = Color.FromKnownColor(KnownColor.GrayText);
            // A null format selects the overload without a StringFormat.
            if (format == null)
                g.DrawString(text, font, newBrush, bounds);
            else
                g.DrawString(text, font, newBrush, bounds, format);
        }

        /// <summary>
        /// Any alpha below 255 counts, so a partly transparent colour with A=254 returns true as
        /// well as a fully transparent one.
        /// </summary>
        public static bool IsColorTransparent(Color color)
        {
            if (color.A < 255)
                return true;
            return false;
        }
    }
}
