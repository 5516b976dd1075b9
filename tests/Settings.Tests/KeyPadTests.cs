using System.Windows.Forms;
using Xunit;
using Zennenex.Infrastructure.UserInterface.WinForms.Common;

namespace Settings.Tests
{
    public class KeyPadTests
    {
        /// <summary>
        /// Searches nested controls. The cast throws if the match is not a Button.
        /// </summary>
        private static Button button(Form form, string name)
        {
            return (Button)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ClearEmptiesTheGuestControl()
        {
            var guest = new TextBox { Text = "1250" };
            using (var keyPad = new KeyPad(guest))
            {
                // The form is shown first: Button.PerformClick raises Click only when the button
                // can be selected, which needs it visible.
                keyPad.Show();
                button(keyPad, "btnClear").PerformClick();
                Assert.Equal("", guest.Text);
                // Clear empties both the guest control and the keypad's own text.
                Assert.Equal("", keyPad.ResultText);
            }
        }

        [Fact]
        public void OkAcceptsAndCancelRejects()
        {
            using (var keyPad = new KeyPad())
            {
                keyPad.Show();
                keyPad.ResultText = "42";
                button(keyPad, "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, keyPad.DialogResult);
                Assert.Equal("42", keyPad.ResultText);
                // A later Cancel overwrites the earlier OK.
                button(keyPad, "btnCancel").PerformClick();
                Assert.Equal(DialogResult.Cancel, keyPad.DialogResult);
            }
        }
    }
}
