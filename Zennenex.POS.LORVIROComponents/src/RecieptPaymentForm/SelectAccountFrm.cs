using System;
using System.Drawing;
using System.Windows.Forms;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.POS.LORVIROComponents.RecieptPaymentForm
{
    /// <summary>
    /// Picks one account from the list SetAccounts loads; on OK it is selectedAccount.
    /// </summary>
    public class SelectAccountFrm : Form
    {
        private readonly ListBox listBoxAccounts = new ListBox { Location = new Point(10, 10), Size = new Size(300, 300), DisplayMember = "Name" };
        private readonly Button buttonOK = new Button { Text = "تایید", Location = new Point(10, 320) };
        private readonly Button buttonCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Location = new Point(235, 320) };

        public Account selectedAccount;

        /// <summary>
        /// On Cancel, selectedAccount keeps the account given here, which may be null.
        /// </summary>
        public SelectAccountFrm(Account account)
        {
            selectedAccount = account;
            Text = "انتخاب حساب";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 355);
            MinimizeBox = false;
            MaximizeBox = false;
            RightToLeft = RightToLeft.Yes;
            Controls.AddRange(new Control[] { listBoxAccounts, buttonOK, buttonCancel });
            CancelButton = buttonCancel;
            buttonOK.Click += buttonOK_Click;
            // Double-clicking a row goes through the OK handler, so both paths share its
            // empty-selection check.
            listBoxAccounts.DoubleClick += buttonOK_Click;
        }

        public void SetAccounts()
        {
            var accounts = Controller.GetService<IAccountService>().GetAll();
            listBoxAccounts.DataSource = accounts;
            if (selectedAccount != null)
                listBoxAccounts.SelectedItem = accounts.Find(a => a.Id == selectedAccount.Id);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and selectedAccount keeps its earlier
            // value.
            if (listBoxAccounts.SelectedItem == null)
                return;
            selectedAccount = (Account)listBoxAccounts.SelectedItem;
            DialogResult = DialogResult.OK;
        }
    }
}
