using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.LORVIROComponents
{
    /// <summary>
    /// Pays off one or more invoices through Zennenex.POS's InvoicePay: the cashier adds the amounts received
    /// in cash, on a bank terminal, on a company card or on a credit card until nothing remains;
    /// OK marks the invoices paid (the caller saves them). The bank, company card and credit card
    /// buttons follow the licence flags the caller sets.
    /// </summary>
    public class frmPayOff : Form
    {
        /// <summary>
        /// The list is kept as given. InvoicePay is built from it in Load, not in the constructor.
        /// </summary>
        private readonly List<Facture> invoices;
        private InvoicePay invoicePay;
        private readonly Label labelAmounts = new Label { Location = new Point(10, 10), Size = new Size(400, 60) };
        private readonly TextBox textBoxAmount = new TextBox { Location = new Point(10, 80), Width = 120 };
        private readonly ComboBox comboBoxBank = new ComboBox { Location = new Point(140, 80), Width = 130, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly ComboBox comboBoxCompanyCard = new ComboBox { Location = new Point(280, 80), Width = 130, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly Button buttonCash = new Button { Text = "نقد", Location = new Point(10, 110) };
        private readonly Button buttonBank = new Button { Text = "کارتخوان", Location = new Point(110, 110) };
        private readonly Button buttonCompanyCard = new Button { Text = "کارت شرکتی", Location = new Point(210, 110) };
        private readonly Button buttonCreditCard = new Button { Text = "کارت اعتباری", Location = new Point(310, 110) };
        private readonly ListBox listBoxReceives = new ListBox { Location = new Point(10, 145), Size = new Size(400, 100) };
        private readonly Button buttonClear = new Button { Text = "حذف دریافت ها", Location = new Point(10, 255), Width = 100 };
        private readonly Button buttonOK = new Button { Text = "تایید", Location = new Point(230, 255) };
        private readonly Button buttonCancel = new Button { Text = "انصراف", Location = new Point(335, 255) };

        /// <summary>
        /// These flags are read once in Load, so they must be set before the form is shown. Changes
        /// made after that have no effect.
        /// </summary>
        public bool IsBankFeatureEnable { get; set; }
        public bool IsCompnayCartEnable { get; set; }
        public bool IsCreditCardEnable { get; set; }
        public bool IsInvoicePaidOff { get; set; }

        public frmPayOff(List<Facture> invoices)
        {
            this.invoices = invoices;
            Text = "تسویه فاکتور";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 290);
            MinimizeBox = false;
            MaximizeBox = false;
            RightToLeft = RightToLeft.Yes;
            Controls.AddRange(new Control[] { labelAmounts, textBoxAmount, comboBoxBank, comboBoxCompanyCard, buttonCash, buttonBank, buttonCompanyCard, buttonCreditCard, listBoxReceives, buttonClear, buttonOK, buttonCancel });
            // Cash and credit card receipts always pass id 0.
            buttonCash.Click += (s, e) => AddReceive(PayOffType.Cash, 0);
            // With no bank selected, id 0 is passed.
            buttonBank.Click += (s, e) => AddReceive(PayOffType.BankCard, comboBoxBank.SelectedItem == null ? 0 : ((BankPos)comboBoxBank.SelectedItem).Id);
            buttonCompanyCard.Click += (s, e) => AddReceive(PayOffType.CompanyCard, comboBoxCompanyCard.SelectedItem == null ? 0 : ((CompanyCard)comboBoxCompanyCard.SelectedItem).Id);
            buttonCreditCard.Click += (s, e) => AddReceive(PayOffType.CreditCard, 0);
            // Clear and Cancel use invoicePay, which exists only after Load has run.
            buttonClear.Click += (s, e) => { invoicePay.ClearReceiveAmounts(); ShowAmounts(); };
            buttonOK.Click += buttonOK_Click;
            // CancelPayOff runs before DialogResult closes the dialog.
            buttonCancel.Click += (s, e) => { invoicePay.CancelPayOff(); DialogResult = DialogResult.Cancel; };
            Load += frmPayOff_Load;
        }

        private void frmPayOff_Load(object sender, EventArgs e)
        {
            // InvoicePay is created here rather than in the constructor, so it sees
            // IsInvoicePaidOff as the caller set it after construction.
            invoicePay = new InvoicePay(invoices, IsInvoicePaidOff, false, false);
            comboBoxBank.DataSource = invoicePay.BanksPOS.ToList();
            comboBoxCompanyCard.DataSource = invoicePay.CompanyCards.ToList();
            // Each combo box is enabled together with its button, so an account cannot be picked
            // for a disabled payment type.
            buttonBank.Enabled = comboBoxBank.Enabled = IsBankFeatureEnable;
            buttonCompanyCard.Enabled = comboBoxCompanyCard.Enabled = IsCompnayCartEnable;
            buttonCreditCard.Enabled = IsCreditCardEnable;
            ShowAmounts();
        }

        private void AddReceive(PayOffType type, int id)
        {
            int amount;
            // Commas are removed first, so 1,250,000 parses as 1250000. Text that is not an
            // integer, or that falls outside the int range, is ignored with no message.
            if (!int.TryParse(textBoxAmount.Text.Replace(",", ""), out amount))
                return;
            try
            {
                // The last argument is true only for a bank card receipt.
                invoicePay.AddReceiveAmount(type, amount, id, type == PayOffType.BankCard);
                ShowAmounts();
            }
            catch (Exception ex)
            {
                // On an error from InvoicePay, the message is shown and the display is not
                // refreshed.
                MessageBox.Show(ex.Message, "Zennenex POS");
            }
        }

        private void ShowAmounts()
        {
            // The remainder is recalculated before it is displayed, so the label and the amount
            // box agree.
            invoicePay.CalculateRemainAmount();
            labelAmounts.Text = string.Format("فاکتور {0} - {1}\nمبلغ: {2}   دریافتی: {3}   مانده: {4}", invoicePay.GetFactureId(), invoicePay.GetFactureDate(),
                CurrentSettings.getCommaDelimitedString(invoicePay.FactureAmount.ToString()), CurrentSettings.getCommaDelimitedString(invoicePay.ReceiveAmount.ToString()),
                CurrentSettings.getCommaDelimitedString(invoicePay.RemainAmount.ToString()));
            listBoxReceives.DataSource = invoicePay.ReceiveTypes.Select(r => r.Name + ": " + CurrentSettings.getCommaDelimitedString(r.Amount.ToString())).ToList();
            // The amount box is prefilled with the unformatted remainder, so one click settles the
            // balance with a single payment type.
            textBoxAmount.Text = invoicePay.RemainAmount.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set only when PayOffFacture returns. After an exception, the
                // dialog stays open.
                invoicePay.PayOffFacture();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Zennenex POS");
            }
        }
    }
}
