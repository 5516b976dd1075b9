using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zennenex.POS.LORVIROComponents.Reservation
{
    /// <summary>
    /// Splits one amount (a reservation deposit) between a bank terminal, a company card and cash:
    /// the caller sets TotalPrice and the starting BankPrice; on OK the cash share is what the
    /// bank and company card shares leave, and a share above 0 keeps the terminal or card chosen
    /// for it (selectedBankRow, selectedCompanyCardRow), else that row is null.
    /// </summary>
    public class ComplexPayOffFrm : Form
    {
        /// <summary>
        /// Caller sets TotalPrice and BankPrice before showing the form; Load copies them into
        /// these controls, since they are still 0 in the constructor.
        /// </summary>
        private readonly Label labelTotal = new Label { Location = new Point(10, 12), AutoSize = true };
        private readonly TextBox textBoxBankPrice = new TextBox { Location = new Point(10, 40), Width = 120 };
        private readonly ComboBox comboBoxBank = new ComboBox { Location = new Point(140, 40), Width = 180, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly TextBox textBoxCompanyCardPrice = new TextBox { Location = new Point(10, 70), Width = 120, Text = "0" };
        private readonly ComboBox comboBoxCompanyCard = new ComboBox { Location = new Point(140, 70), Width = 180, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly Label labelCash = new Label { Location = new Point(10, 102), AutoSize = true };
        private readonly Button buttonOK = new Button { Text = "تایید", Location = new Point(10, 130) };
        private readonly Button buttonCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Location = new Point(245, 130) };

        public int TotalPrice { get; set; }
        public int BankPrice { get; set; }
        public int CompanyCardPrice { get; set; }
        public int CashPrice { get; set; }
        public BankPos selectedBankRow { get; set; }
        public CompanyCard selectedCompanyCardRow { get; set; }

        public ComplexPayOffFrm()
        {
            Text = "پرداخت";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(330, 165);
            MinimizeBox = false;
            MaximizeBox = false;
            RightToLeft = RightToLeft.Yes;
            Controls.AddRange(new Control[] { labelTotal, textBoxBankPrice, comboBoxBank, textBoxCompanyCardPrice, comboBoxCompanyCard, labelCash, buttonOK, buttonCancel });
            CancelButton = buttonCancel;
            buttonOK.Click += buttonOK_Click;
            // Each edit of either amount refreshes the cash label, so the cashier sees the
            // remainder while typing.
            textBoxBankPrice.TextChanged += (s, e) => ShowCash();
            textBoxCompanyCardPrice.TextChanged += (s, e) => ShowCash();
            Load += ComplexPayOffFrm_Load;
        }

        private void ComplexPayOffFrm_Load(object sender, EventArgs e)
        {
            comboBoxBank.DataSource = Controller.GetService<IBankPosService>().GetAll();
            comboBoxCompanyCard.DataSource = Controller.GetService<ICompanyCardService>().GetAll();
            labelTotal.Text = "مبلغ کل: " + TotalPrice;
            // Setting Text raises TextChanged, which fills the cash label on first show. For
            // example, TotalPrice 500000 and BankPrice 300000 show cash 200000.
            textBoxBankPrice.Text = BankPrice.ToString();
            textBoxCompanyCardPrice.Text = CompanyCardPrice.ToString();
        }

        /// <summary>
        /// Text that does not parse counts as 0 here. The shown cash may be negative while typing;
        /// only OK enforces the limits.
        /// </summary>
        private void ShowCash()
        {
            int bank, companyCard;
            int.TryParse(textBoxBankPrice.Text, out bank);
            int.TryParse(textBoxCompanyCardPrice.Text, out companyCard);
            labelCash.Text = "نقد: " + (TotalPrice - bank - companyCard);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int bank, companyCard;
            // Both amounts must parse and be 0 or more, and together must not exceed TotalPrice,
            // so the stored cash share is never negative.
            if (!int.TryParse(textBoxBankPrice.Text, out bank) || !int.TryParse(textBoxCompanyCardPrice.Text, out companyCard)
                || bank < 0 || companyCard < 0 || bank + companyCard > TotalPrice)
            {
                MessageBox.Show("مبالغ به صورت صحیح وارد نشده است", "Zennenex POS");
                return;
            }
            // A terminal or company card is required only for a share above 0.
            if ((bank > 0 && comboBoxBank.SelectedItem == null) || (companyCard > 0 && comboBoxCompanyCard.SelectedItem == null))
            {
                MessageBox.Show("دستگاه بانک یا کارت سازمانی انتخاب نشده است", "Zennenex POS");
                return;
            }
            BankPrice = bank;
            CompanyCardPrice = companyCard;
            CashPrice = TotalPrice - bank - companyCard;
            // A zero share leaves the row null even when the combo still has an item selected.
            selectedBankRow = bank > 0 ? (BankPos)comboBoxBank.SelectedItem : null;
            selectedCompanyCardRow = companyCard > 0 ? (CompanyCard)comboBoxCompanyCard.SelectedItem : null;
            DialogResult = DialogResult.OK;
        }
    }
}
