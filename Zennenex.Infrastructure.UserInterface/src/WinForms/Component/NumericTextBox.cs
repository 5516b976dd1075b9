/*
 * A text box that lets only digits and control keys through as typed characters, and turns yellow
 * while it has focus and white again once focus leaves. The constructor attaches all three
 * handlers, so each instance behaves this way without extra setup.
 */
using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.Component
{
    public class NumericTextBox : TextBox
    {
        public NumericTextBox()
        {
            KeyPress += NumericTextBox_KeyPress;
            Enter += NumericTextBox_Enter;
            Leave += NumericTextBox_Leave;
        }
        private void NumericTextBox_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = System.Drawing.Color.White;
        }

        private void NumericTextBox_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = System.Drawing.Color.Yellow;
        }

        private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                // Marking the key press as handled drops the character, while control keys such as
                // Backspace pass through.
                e.Handled = true;
            }
        }
    }
}
