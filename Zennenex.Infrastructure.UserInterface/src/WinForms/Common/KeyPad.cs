/*
 * On-screen Persian keyboard dialog: each key button focuses txtText and replays its caption
 * through SendKeys, so typed characters land at the caret as if entered on a real keyboard. The
 * text being edited lives in a guest control, which defaults to txtText, and ResultText, Clear and
 * Ok read or write that guest. Key clicks always type into txtText even when another guest is set.
 * The dialog ends with DialogResult OK from Ok or Enter, or Cancel from the cancel button.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Zennenex.POS.Model.ModelBase;

#endregion

namespace Zennenex.Infrastructure.UserInterface.WinForms.Common
{
    public partial class KeyPad : Form
    {
        /// <summary>
        /// Target of ResultText, Clear and Ok; set by the constructors or the Guest property.
        /// </summary>
        private Control _guest;
        private string resultText;
        /// <summary>
        /// Raised with this form as sender whenever txtText changes, so callers can follow typing
        /// live.
        /// </summary>
        public event EventHandler TextChanged;

        public KeyPad(LorviroButtonStyle lorviroButtonStyle)
        {
            InitializeComponent();
            // Places the form centred horizontally and flush with the bottom of the working area.
            // For a 1366x728 working area and a 779x402 form, X = (1366-779)/2 = 293 after integer
            // division, and Y = 728-402 = 326.
            Point locPoint = new Point();
            locPoint.X = (Screen.PrimaryScreen.WorkingArea.Width - Width) / 2;
            locPoint.Y = Screen.PrimaryScreen.WorkingArea.Height - Height;
            // Must be Manual, or the designer's CenterScreen overrides the Location set next.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = locPoint;
            _guest = txtText;
            SetStyle(lorviroButtonStyle);
        }

        public KeyPad()
        {
            InitializeComponent();
            Point locPoint = new Point();
            locPoint.X = (Screen.PrimaryScreen.WorkingArea.Width - Width) / 2;
            locPoint.Y = Screen.PrimaryScreen.WorkingArea.Height - Height;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = locPoint;
            _guest = txtText;
        }

        /// <summary>
        /// Passes one style to every key, the action buttons and the unwired modifier buttons.
        /// </summary>
        private void SetStyle(LorviroButtonStyle lorviroButtonStyle)
        {
            btnBackspace.SetStyle(lorviroButtonStyle);
            btnKey1.SetStyle(lorviroButtonStyle);
            btnKey10.SetStyle(lorviroButtonStyle);
            btnKey11.SetStyle(lorviroButtonStyle);
            btnKey12.SetStyle(lorviroButtonStyle);
            btnKey13.SetStyle(lorviroButtonStyle);
            btnKey14.SetStyle(lorviroButtonStyle);
            btnKey15.SetStyle(lorviroButtonStyle);
            btnKey16.SetStyle(lorviroButtonStyle);
            btnKey17.SetStyle(lorviroButtonStyle);
            btnKey18.SetStyle(lorviroButtonStyle);
            btnKey19.SetStyle(lorviroButtonStyle);
            btnKey2.SetStyle(lorviroButtonStyle);
            btnKey20.SetStyle(lorviroButtonStyle);
            btnKey21.SetStyle(lorviroButtonStyle);
            btnKey22.SetStyle(lorviroButtonStyle);
            btnKey23.SetStyle(lorviroButtonStyle);
            btnKey24.SetStyle(lorviroButtonStyle);
            btnKey25.SetStyle(lorviroButtonStyle);
            btnKey26.SetStyle(lorviroButtonStyle);
            btnKey27.SetStyle(lorviroButtonStyle);
            btnKey28.SetStyle(lorviroButtonStyle);
            btnKey29.SetStyle(lorviroButtonStyle);
            btnKey3.SetStyle(lorviroButtonStyle);
            btnKey30.SetStyle(lorviroButtonStyle);
            btnKey31.SetStyle(lorviroButtonStyle);
            btnKey32.SetStyle(lorviroButtonStyle);
            btnKey33.SetStyle(lorviroButtonStyle);
            btnKey34.SetStyle(lorviroButtonStyle);
            btnKey35.SetStyle(lorviroButtonStyle);
            btnKey36.SetStyle(lorviroButtonStyle);
            btnKey37.SetStyle(lorviroButtonStyle);
            btnKey38.SetStyle(lorviroButtonStyle);
            btnKey39.SetStyle(lorviroButtonStyle);
            btnKey4.SetStyle(lorviroButtonStyle);
            btnKey40.SetStyle(lorviroButtonStyle);
            btnKey41.SetStyle(lorviroButtonStyle);
            btnKey42.SetStyle(lorviroButtonStyle);
            btnKey43.SetStyle(lorviroButtonStyle);
            btnKey44.SetStyle(lorviroButtonStyle);
            btnKey45.SetStyle(lorviroButtonStyle);
            btnKey46.SetStyle(lorviroButtonStyle);
            btnKey47.SetStyle(lorviroButtonStyle);
            btnKey48.SetStyle(lorviroButtonStyle);
            btnKey49.SetStyle(lorviroButtonStyle);
            btnKey5.SetStyle(lorviroButtonStyle);
            btnKey53.SetStyle(lorviroButtonStyle);
            btnKey6.SetStyle(lorviroButtonStyle);
            btnKey7.SetStyle(lorviroButtonStyle);
            btnKey8.SetStyle(lorviroButtonStyle);
            btnKey9.SetStyle(lorviroButtonStyle);
            btnClear.SetStyle(lorviroButtonStyle);
            btnOk.SetStyle(lorviroButtonStyle);
            btnCancel.SetStyle(lorviroButtonStyle);
            button27.SetStyle(lorviroButtonStyle);
            button39.SetStyle(lorviroButtonStyle);
            button40.SetStyle(lorviroButtonStyle);
            button41.SetStyle(lorviroButtonStyle);
            button54.SetStyle(lorviroButtonStyle);
            button55.SetStyle(lorviroButtonStyle);
            button58.SetStyle(lorviroButtonStyle);
            button59.SetStyle(lorviroButtonStyle);
        }

        /// <summary>
        /// Uses the sender as guest and skips the bottom placement, so the form opens centred. The
        /// cast throws if the sender is not a Control.
        /// </summary>
        public KeyPad(object sender)
        {
            InitializeComponent();
            _guest = (Control)sender;
        }

        public Control Guest
        {
            get { return _guest; }
            set { _guest = value; }
        }

        /// <summary>
        /// Reads the guest's text live, not the copy stored by Ok.
        /// </summary>
        public string ResultText
        {
            get
            {
                return _guest.Text;
            }
            set
            {
                _guest.Text = value;
            }
        }

        #region Events

        private void btnKey_Click(object sender, EventArgs e)
        {
            // Focus must come first: SendKeys types into whichever control has focus. Captions
            // containing +, ^, %, ~, parentheses or braces would be read as SendKeys codes; the
            // current key captions contain none.
            txtText.Focus();
            SendKeys.Send(((Control)sender).Text);
        }

        private void btnBackspace_Click(object sender, EventArgs e)
        {
            txtText.Focus();
            SendKeys.Send("{BS}");
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears the guest, which is not txtText when a different guest was supplied.
            _guest.Text = "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog; the text is then stored in resultText.
            DialogResult = DialogResult.OK;
            resultText = _guest.Text;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Disposes the form right after the result is set, so callers must not touch its
            // controls afterwards.
            Dispose();
        }

        private void txtText_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the text box confirms through the same path as the Ok button.
            if (e.KeyCode == Keys.Return)
                btnOk.PerformClick();
        }

        private void onTextChanged()
        {
            if (TextChanged != null)
                TextChanged(this, new EventArgs());
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            onTextChanged();
        }

        private void KeyPad_Load(object sender, EventArgs e)
        {
            // Places the caret at the end, so keys sent later append to any preset text.
            txtText.SelectionStart = txtText.Text.Length;
            txtText.SelectionLength = 0;
        }
        #endregion

    }
}
