using System.Drawing;
using System.Windows.Forms;

namespace Zennenex.POS.LORVIROComponents
{
    /// <summary>
    /// A small borderless window that shows a message while a long call (e.g. the card terminal) runs.
    /// </summary>
    public class WaitingFrm : Form
    {
        private readonly Label lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public WaitingFrm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 90);
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            RightToLeft = RightToLeft.Yes;
            Controls.Add(lblMessage);
        }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }
    }
}
