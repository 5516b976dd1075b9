using System.Drawing;

namespace Zennenex.Infrastructure.UserInterface.WinForms.Properties
{
    /// <summary>
    /// Button background images of the touch-screen selectors; the images are not held, so each is a
    /// blank placeholder
    /// </summary>
    internal class Resources
    {
        internal static Bitmap buttonBackground { get { return blank(); } }
        internal static Bitmap buttonBackgroundSelected { get { return blank(); } }
        internal static Bitmap buttonBackground2 { get { return blank(); } }
        internal static Bitmap buttonBackground3 { get { return blank(); } }
        internal static Bitmap buttonBackgroundSelected2 { get { return blank(); } }
        internal static Bitmap buttonBackgroundSelected3 { get { return blank(); } }
        internal static Bitmap buttonBackground_ { get { return blank(); } }
        internal static Bitmap buttonBackgroundSelected_ { get { return blank(); } }

        private static Bitmap blank()
        {
            return new Bitmap(1, 1);
        }
    }
}
