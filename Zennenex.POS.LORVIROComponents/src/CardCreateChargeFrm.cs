using System;
using System.Drawing;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.LORVIROComponents
{
    /// <summary>
    /// Picks the restaurant card that pays an amount: the cashier enters the card number, and the
    /// card is taken (Save) when it is active and its credit covers the amount.
    /// </summary>
    public class CardCreateChargeFrm : Form
    {
        public CreditCard _creditCard;
        public Model.Members.EntityModels.Member memberInfo;
        public bool Save;

        private readonly int _amount;
        private readonly TextBox txtCardNumber = new TextBox { Location = new Point(10, 35), Width = 280 };

        public CardCreateChargeFrm(int amount)
        {
            _amount = amount;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 110);
            MinimizeBox = false;
            MaximizeBox = false;
            RightToLeft = RightToLeft.Yes;
            var lblAmount = new Label { Text = "مبلغ: " + amount.ToString("#,0"), Location = new Point(10, 10), Width = 280 };
            var btnOk = new Button { Text = "تایید", Location = new Point(10, 70) };
            var btnCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Location = new Point(215, 70) };
            btnOk.Click += (s, e) => Confirm(txtCardNumber.Text);
            Controls.AddRange(new Control[] { lblAmount, txtCardNumber, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Takes the card with the given number; a missing card or one whose credit is short is
        /// refused with a message and the form stays open.
        /// </summary>
        public void Confirm(string cardNumber)
        {
            int cardId;
            CreditCard card = null;
            if (int.TryParse(cardNumber, out cardId))
                card = Controller.GetService<ICreditCardService>().GetSingle(c => c.Id == cardId && c.IsActive == true);
            if (card == null)
            {
                MessageBox.Show("کارت معتبر نیست");
                return;
            }
            if ((card.CreditAmount ?? 0) < _amount)
            {
                MessageBox.Show("اعتبار کارت کافی نیست");
                return;
            }
            _creditCard = card;
            memberInfo = Controller.GetService<IMemberService>().GetSingle(m => m.Id == card.MemberId);
            Save = true;
            DialogResult = DialogResult.OK;
        }
    }
}
