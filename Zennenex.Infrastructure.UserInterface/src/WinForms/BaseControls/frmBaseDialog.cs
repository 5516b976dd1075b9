using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    /// <summary>
    /// Dialog with a main panel and a footer holding OK and Cancel. The handler loads, shows,
    /// validates and saves; OK closes the dialog only when the input is valid and saved.
    /// </summary>
    public class frmBaseDialog : Form
    {
        /// <summary>
        /// Null until a derived form calls setHandler; in that case OnLoad loads nothing.
        /// </summary>
        private IDialogFormHandler _handler;

        protected Panel pnlMain;
        protected Panel pnlFooter;
        protected Button btnOk;
        protected Button btnCancel;
        protected StatusStrip statusbar;

        public bool ShowStatusbar
        {
            get { return statusbar.Visible; }
            set { statusbar.Visible = value; }
        }

        public frmBaseDialog()
        {
            pnlMain = new Panel { Dock = DockStyle.Fill, Name = "pnlMain" };
            pnlFooter = new Panel { Dock = DockStyle.Bottom, Height = 40, Name = "pnlFooter" };
            statusbar = new StatusStrip { Visible = false };
            btnOk = new Button { Text = "تایید", Dock = DockStyle.Right, Width = 90, Name = "btnOk" };
            btnCancel = new Button { Text = "انصراف", Dock = DockStyle.Right, Width = 90, Name = "btnCancel" };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += btnCancel_Click;
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(btnOk);
            // pnlMain is added first, so it is docked last and fills what the footer and status
            // bar leave.
            Controls.Add(pnlMain);
            Controls.Add(pnlFooter);
            Controls.Add(statusbar);
            RightToLeft = RightToLeft.Yes;
            // Enter runs the OK path, with its validation, and Escape runs Cancel.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        protected void setHandler(IDialogFormHandler handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// Data is loaded before it is shown, and control states are set last so they reflect the
        /// shown data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_handler == null)
                return;
            _handler.LoadInitialData();
            _handler.ShowData();
            _handler.SetControlsState();
        }

        /// <summary>
        /// Validates and saves through the handler; returns whether the dialog was accepted
        /// </summary>
        protected virtual bool AcceptInput()
        {
            // When validation fails nothing is saved and the dialog stays open.
            ValidationResult validationResult = _handler.ValidateInput();
            if (!validationResult.IsValid)
            {
                MessageBox.Show(validationResult.ValidationError, "Zennenex POS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A false return from SaveData keeps the dialog open, and no message is shown from
            // here.
            if (!_handler.SaveData())
                return false;
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            AcceptInput();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
