namespace QuaroBex.Enroll3Finger.Properties
{
    /// <summary>
    /// The hand, arrow and checkmark pictures of the enroll control. The pictures are not in the
    /// tree: each is a blank placeholder of the picture's size.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap hands => new System.Drawing.Bitmap(390, 585);

        internal static System.Drawing.Bitmap arrowGreen => new System.Drawing.Bitmap(10, 14);

        internal static System.Drawing.Bitmap blackCheckmark => new System.Drawing.Bitmap(16, 12);
    }
}
