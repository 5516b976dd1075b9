/*
 * When a user control is constructed, its labels whose text contains the digit 9 are switched to a
 * bold "Titr" font 1.3 points smaller, unless Persian format is on. Only direct child labels are
 * checked, not labels nested in panels.
 */
using System.Linq;
using System.Windows.Forms;

namespace Zennenex.POS.PrintController.UtilityClasses
{
    public class ChangeRegionalFormat
    {
        private readonly UserControl _uc;

        public ChangeRegionalFormat(UserControl uc)
        {
            _uc = uc;

            ChangeFormat(Settings.UsePersianFormat);
        }

        private void ChangeFormat(bool usePersianFormat)
        {
            var labels = _uc.Controls
                .OfType<Label>()
                .Where(l => l.Text.Contains("9"));

            foreach (var label in labels)
            {
                // A 10-point label becomes 8.7 points.
                if (!usePersianFormat)
                    label.Font = new System.Drawing.Font("Titr", label.Font.Size - 1.3f, System.Drawing.FontStyle.Bold);
            }
        }
    }
}
