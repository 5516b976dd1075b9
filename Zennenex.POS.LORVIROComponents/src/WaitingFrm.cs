using System.Drawing;
using System.Windows.Forms;

namespace Zennenex.POS.LORVIROComponents
{
    /// <summary>
    /// A small window that shows Message while the caller waits on a device (062's InvoicePay
    /// while the card reader takes the payment).
    /// </summary>
    public class WaitingFrm : Form
    {
        private readonly Label labelMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Tahoma", 11F) };

        public WaitingFrm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 100);
            ControlBox = false;
            TopMost = true;
            RightToLeft = RightToLeft.Yes;
            Controls.Add(labelMessage);
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }
    }
}
