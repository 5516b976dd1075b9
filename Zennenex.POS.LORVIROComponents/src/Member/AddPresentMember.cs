using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Members.Business.Shared;
using MemberEntity = Zennenex.POS.Model.Members.EntityModels.Member;

namespace Zennenex.POS.LORVIROComponents.Member
{
    /// <summary>
    /// Takes the name and mobile number of the customer present at the counter: the member with
    /// that number is taken when there is one, else a new member is stored. SavedData tells the
    /// caller that SelectedMember is set.
    /// </summary>
    public class AddPresentMember : Form
    {
        private readonly TextBox textBoxName = new TextBox { Location = new Point(10, 10), Width = 220 };
        private readonly TextBox textBoxMobile = new TextBox { Location = new Point(10, 40), Width = 220 };
        private readonly TextBox textBoxAddress = new TextBox { Location = new Point(10, 70), Width = 220 };
        private readonly Button buttonOK = new Button { Text = "ثبت", Location = new Point(10, 105) };
        private readonly Button buttonCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Location = new Point(235, 105) };

        public bool SavedData { get; private set; }
        public MemberEntity SelectedMember { get; private set; }

        public AddPresentMember()
        {
            Text = "اطلاعات مشتری";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 140);
            MinimizeBox = false;
            MaximizeBox = false;
            RightToLeft = RightToLeft.Yes;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "نام:", Location = new Point(240, 13), AutoSize = true }, textBoxName,
                new Label { Text = "موبایل:", Location = new Point(240, 43), AutoSize = true }, textBoxMobile,
                new Label { Text = "آدرس:", Location = new Point(240, 73), AutoSize = true }, textBoxAddress,
                buttonOK, buttonCancel
            });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            buttonOK.Click += buttonOK_Click;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Name and mobile are trimmed and required; the address may be empty and is stored as
            // typed.
            string name = textBoxName.Text.Trim(), mobile = textBoxMobile.Text.Trim();
            if (name.Length == 0 || mobile.Length == 0)
            {
                MessageBox.Show("نام و موبایل را وارد کنید", "Zennenex POS");
                return;
            }
            var memberService = Controller.GetService<IMemberService>();
            // When a member with this mobile exists, that record is taken as it is, and the typed
            // name and address are not applied to it.
            SelectedMember = memberService.SearchExactMemberByTell(mobile, true).FirstOrDefault();
            if (SelectedMember == null)
            {
                // A new member is stored active, joined at the current time.
                SelectedMember = new MemberEntity { Name = name, Mobile = mobile, Address = textBoxAddress.Text, JoinDate = DateTime.Now, IsActive = true };
                memberService.Add(SelectedMember);
            }
            // SavedData is set only after SelectedMember is found or stored; on cancel it stays
            // false.
            SavedData = true;
            DialogResult = DialogResult.OK;
        }
    }
}
