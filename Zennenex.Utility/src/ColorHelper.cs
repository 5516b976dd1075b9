/*
 * Converts between System.Drawing colors and "R,G,B" text such as "255,128,0". Parse returns black
 * for null input, or when the first three comma-separated parts are not integers from 0 to 255.
 * Parts after the third are ignored.
 */
using System;
using System.Drawing;

namespace Zennenex.Utility
{
    public static class ColorHelper
    {
        public static Color Parse(string color)
        {
            try
            {
                string[] rgb = color.Split(',');

                int red = Int32.Parse(rgb[0]);
                int green = Int32.Parse(rgb[1]);
                int blue = Int32.Parse(rgb[2]);

                return Color.FromArgb(red, green, blue);
            }
            catch (Exception)
            {
                return Color.Black;
            }
        }

        public static string ToStringColor(this Color color)
        {
            return string.Format("{0},{1},{2}", color.R, color.G, color.B);
        }
    }
}
