/*
 * Keeps one ThemeManager for the whole process, created on the first read of Instance. Its
 * TouchScreen member holds the bitmaps and colors for touch-screen buttons, loaded from the
 * project's resources. Callers read these values or replace them through their setters. Because
 * the constructor is private, Instance is the only way to get the manager.
 */
using System.Drawing;

namespace Zennenex.Infrastructure.UserInterface.WinForms.ResourceManager
{
    public class ThemeManager
    {
        #region SingletonInitialization
        private static ThemeManager _instance = null;

        public static ThemeManager Instance
        {
            get
            {
                // The first read builds the manager; every later read returns that same object.
                if (_instance == null)
                    _instance = new ThemeManager();

                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// Settable, so a caller can swap in a whole different set of touch-screen theme values.
        /// </summary>
        public TouchScreenThemeManager TouchScreen { get; set; }

        private ThemeManager()
        {
            TouchScreen = new TouchScreenThemeManager();
        }
    }

    public class TouchScreenThemeManager
    {
        public Bitmap BackgroundImage { get; set; }
        public Bitmap BackgroundImageSelected { get; set; }

        public Bitmap BackgroundImage2 { get; set; }
        public Bitmap BackgroundImage3 { get; set; }
        public Bitmap BackgroundImageSelected2 { get; set; }
        public Bitmap BackgroundImageSelected3 { get; set; }

        public Color ForeColor { get; set; }
        public Color ForeColorSelected { get; set; }
        public Color ContainerBackgroundColor { get; set; }

        /// <summary>
        /// Each bitmap starts as a project resource. Both text colors are white, and the container
        /// background is a light gray (190, 190, 190).
        /// </summary>
        public TouchScreenThemeManager()
        {
            BackgroundImage = Properties.Resources.buttonBackground;
            BackgroundImageSelected = Properties.Resources.buttonBackgroundSelected;

            BackgroundImage2 = Properties.Resources.buttonBackground2;
            BackgroundImage3 = Properties.Resources.buttonBackground3;
            BackgroundImageSelected2 = Properties.Resources.buttonBackgroundSelected2;
            BackgroundImageSelected3 = Properties.Resources.buttonBackgroundSelected3;

            ForeColor = System.Drawing.Color.White;
            ForeColorSelected = System.Drawing.Color.White;
            ContainerBackgroundColor = Color.FromArgb(190, 190, 190);
        }
    }
}
