/*
 * A text box that turns yellow while focused and white on leaving, and during validation replaces
 * each run of two or more spaces in its text with a single space. The constructor attaches all
 * three handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Zennenex.Infrastructure.UserInterface.WinForms.Component
{
    public class StringTextBox : TextBox
    {
        public StringTextBox()
        {
            Enter += StringTextBox_Enter;
            Leave += StringTextBox_Leave;
            Validating += StringTextBox_Validating;
        }

        private void StringTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var txt = sender as TextBox;
            var options = RegexOptions.None;
            // The pattern matches only the plain space character, so "a   b" becomes "a b", while
            // tabs and line breaks are left untouched.
            var regex = new Regex("[ ]{2,}", options);
            txt.Text = regex.Replace(txt.Text, " ");
        }

        private void StringTextBox_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = System.Drawing.Color.White;
        }

        private void StringTextBox_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = System.Drawing.Color.Yellow;
        }
    }
}
