using System;
using System.Drawing;
using System.Windows.Forms;
using Zennenex.LicenseManager.Client.Business;
using Zennenex.LicenseManager.Client.Model;

namespace Zennenex.POS.LicenseManager.UserInterface.Forms
{
    /// <summary>
    /// Shows what the licence server tells of this installation (customer, lock and device ids, the
    /// registration key, the status) and sends it the activation code the user enters.
    /// </summary>
    public class frmActivationCode : Form
    {
        private readonly TextBox txtCustomerId = new TextBox();
        private readonly TextBox txtLockId = new TextBox();
        private readonly TextBox txtDeviceId = new TextBox();
        private readonly TextBox txtRegistrationKey = new TextBox();
        private readonly TextBox txtActivationCode = new TextBox();
        private readonly Button btnActivate = new Button();
        private readonly Label lblStatus = new Label();
        private readonly Label lblMessage = new Label();

        public frmActivationCode()
        {
            Text = "فعال سازی";
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(560, 330);
            StartPosition = FormStartPosition.CenterScreen;

            addRow("کد مشتری", txtCustomerId, 0);
            addRow("کد قفل", txtLockId, 1);
            addRow("کد دستگاه", txtDeviceId, 2);
            addRow("کد ثبت", txtRegistrationKey, 3);
            addRow("کد فعال سازی", txtActivationCode, 4);
            // addRow makes every box read-only, so this must come after that row is added; it is
            // the only field the user types into.
            txtActivationCode.ReadOnly = false;

            btnActivate.Text = "ثبت";
            btnActivate.SetBounds(20, 190, 100, 28);
            btnActivate.Click += btnActivate_Click;
            lblStatus.SetBounds(20, 230, 520, 40);
            lblMessage.SetBounds(20, 275, 520, 40);
            Controls.AddRange(new Control[] { btnActivate, lblStatus, lblMessage });

            // Data is read when the form loads, not in the constructor, and read again after each
            // activation attempt.
            Load += (s, e) => refreshData();
        }

        private void addRow(string title, TextBox textBox, int row)
        {
            var label = new Label { Text = title };
            // Rows are 34 pixels apart: row 4 sits at y = 20 + 4 * 34 = 156, above the button at
            // 190.
            label.SetBounds(440, 20 + row * 34, 110, 24);
            textBox.SetBounds(20, 20 + row * 34, 410, 24);
            textBox.ReadOnly = true;
            Controls.Add(label);
            Controls.Add(textBox);
        }

        private void refreshData()
        {
            var controller = LicenseController.Instance;
            txtCustomerId.Text = controller.GetCustomerId().Value;
            txtLockId.Text = controller.GetLockId().Value;
            txtDeviceId.Text = controller.GetDeviceId().Value;
            txtRegistrationKey.Text = controller.GetRegistrationKey().Value;

            Response status = controller.GetStatus();
            // On error only the text is shown; otherwise the status code precedes it.
            lblStatus.Text = status.HasError ? "وضعیت: " + status.StatusText : string.Format("وضعیت: {0} - {1}", status.StatusCode, status.StatusText);
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            Response response = LicenseController.Instance.SetActivationKey(txtActivationCode.Text);
            // On failure the response Value is shown before the status text, and the fields are
            // then reloaded to show the new status.
            lblMessage.Text = response.HasError ? response.Value + " " + response.StatusText : "کد فعال سازی ثبت شد.";
            refreshData();
        }
    }
}
