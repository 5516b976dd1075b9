/*
 * Snapshots a control's location and size with a wrap flag, carrying over the flag from any
 * MeasureTag already stored in the control's Tag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zennenex.POS.PrintController.PrintableControls
{
    internal class MeasureTag
    {
        public MeasureTag()
        {
            Wrap = false;
        }

        public static MeasureTag CreateWrapped()
        {
            return new MeasureTag()
            {
                Wrap = true,
            };
        }

        public MeasureTag(Control c)
        {
            Location = c.Location;
            Size = c.Size;
            // When Tag is null or holds another type, Wrap stays at its default of false.
            MeasureTag parent = c.Tag as MeasureTag;
            if (parent != null)
            {
                Wrap = parent.Wrap;
            }
        }

        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool Wrap { get; set; }
    }
}
