using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.POS.Security.Business.Shared;

namespace Zennenex.POS.LORVIROComponents.RecieptPaymentForm
{
    /// <summary>
    /// What the receipt and payment bill forms share: a payer and a receiver account, a cash
    /// amount and a description; each form stores its own bill when saved.
    /// </summary>
    public abstract class AccountBillFrm : Form
    {
        protected readonly ComboBox comboBoxPayerAccount = new ComboBox { Location = new Point(10, 10), Width = 240, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Id" };
        protected readonly ComboBox comboBoxRecieverAccount = new ComboBox { Location = new Point(10, 40), Width = 240, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Id" };
        protected readonly TextBox textBoxCashPrice = new TextBox { Location = new Point(10, 70), Width = 240, Text = "0" };
        protected readonly TextBox textBoxDescription = new TextBox { Location = new Point(10, 100), Width = 240, Height = 50, Multiline = true };
        private readonly Button buttonSave = new Button { Text = "ثبت", Location = new Point(10, 160) };
        private readonly Button buttonCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Location = new Point(175, 160) };
        /// <summary>
        /// The preset ids are kept so Load can select them once the combos have items; before that,
        /// SelectedValue has nothing to match.
        /// </summary>
        private int payerAccountId, recieverAccountId;

        protected AccountBillFrm(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 195);
            MinimizeBox = false;
            MaximizeBox = false;
            RightToLeft = RightToLeft.Yes;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "پرداخت کننده:", Location = new Point(260, 13), AutoSize = true }, comboBoxPayerAccount,
                new Label { Text = "دریافت کننده:", Location = new Point(260, 43), AutoSize = true }, comboBoxRecieverAccount,
                new Label { Text = "مبلغ نقد:", Location = new Point(260, 73), AutoSize = true }, textBoxCashPrice,
                new Label { Text = "شرح:", Location = new Point(260, 103), AutoSize = true }, textBoxDescription,
                buttonSave, buttonCancel
            });
            CancelButton = buttonCancel;
            buttonSave.Click += buttonSave_Click;
            Load += (s, e) =>
            {
                var accounts = Controller.GetService<IAccountService>().GetAll();
                // Each combo gets its own list. Bound to one list, they would share a position,
                // and choosing the payer would also move the receiver.
                comboBoxPayerAccount.DataSource = accounts.ToList();
                comboBoxRecieverAccount.DataSource = accounts.ToList();
                // Applied after DataSource is set, so ids given before the form was shown take
                // effect.
                comboBoxPayerAccount.SelectedValue = payerAccountId;
                comboBoxRecieverAccount.SelectedValue = recieverAccountId;
            };
        }

        /// <summary>
        /// Turning this off fixes a preset account so the user cannot change it.
        /// </summary>
        public bool CanSelectPayerAccount
        {
            get { return comboBoxPayerAccount.Enabled; }
            set { comboBoxPayerAccount.Enabled = value; }
        }

        public bool CanSelectRecieverAccount
        {
            get { return comboBoxRecieverAccount.Enabled; }
            set { comboBoxRecieverAccount.Enabled = value; }
        }

        public long CashPrice
        {
            // Commas are removed, so "1,250,000" reads as 1250000. Text that does not parse reads
            // as 0, which save refuses.
            get { long price; return long.TryParse(textBoxCashPrice.Text.Replace(",", ""), out price) ? price : 0; }
            set { textBoxCashPrice.Text = value.ToString(); }
        }

        public void SetPayerAccount(int accountId)
        {
            payerAccountId = accountId;
            // Also selects at once, for a form that is already loaded.
            comboBoxPayerAccount.SelectedValue = accountId;
        }

        public void SetRecieverAccount(int accountId)
        {
            recieverAccountId = accountId;
            comboBoxRecieverAccount.SelectedValue = accountId;
        }

        /// <summary>
        /// Stores the bill for the chosen accounts and amount, made by the signed-in user in the
        /// financial year of today.
        /// </summary>
        protected abstract void SaveBill(int payerAccountId, int recieverAccountId, int userId, int financialYearId);

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Both accounts must be chosen and the amount must be above 0.
            if (comboBoxPayerAccount.SelectedValue == null || comboBoxRecieverAccount.SelectedValue == null || CashPrice <= 0)
            {
                MessageBox.Show("حساب ها و مبلغ را وارد کنید", "Zennenex POS");
                return;
            }
            var now = DateTime.Now;
            // The financial year whose start and end dates include now, both ends inclusive. When
            // none matches, 0 is passed as the year id.
            var financialYear = Controller.GetService<IFinancialYearService>().GetMany(y => y.StartDate <= now && y.EndDate >= now).FirstOrDefault();
            // SelectedValue holds the account Id because ValueMember is "Id".
            SaveBill((int)comboBoxPayerAccount.SelectedValue, (int)comboBoxRecieverAccount.SelectedValue,
                Controller.GetService<ISecurityService>().CurrentUser.Id, financialYear == null ? 0 : financialYear.Id);
            DialogResult = DialogResult.OK;
        }
    }
}
