/*
 * Turns a BrokenRule into a message box. The rule's text is wrapped in an Exception, because the
 * MessageBoxVm factories take one, and the factory is picked by the rule's image. The result is
 * then shown through the console window's dialog helper.
 */
using System;

namespace Zennenex.POS.Console.ViewModel.Validations
{
    /// <summary>
    /// Holds the message, buttons and icon that describe one failed validation rule.
    /// </summary>
    public class BrokenRule
    {
        public string Message { get; set; }
        public Tools.MessageBoxButton MessageBoxButton { get; set; }
        public Tools.MessageBoxImage MessageBoxImage { get; set; }
    }

    public class MessageBrokenRule
    {
        public static void Show(BrokenRule brokenRule)
        {
            Tools.MessageBoxVm messageBoxVm = null;

            // Only Error, Information and Question are mapped. Any other image leaves messageBoxVm
            // null, and that null is still passed to ShowDialog.
            switch (brokenRule.MessageBoxImage)
            {
                case Tools.MessageBoxImage.Error:
                    messageBoxVm = Tools.MessageBoxVm.CreateErrorMessageBox(new Exception(brokenRule.Message), brokenRule.MessageBoxButton);
                    break;
                case Tools.MessageBoxImage.Information:
                    messageBoxVm = Tools.MessageBoxVm.CreateInfoMessageBox(new Exception(brokenRule.Message), brokenRule.MessageBoxButton);
                    break;
                case Tools.MessageBoxImage.Question:
                    messageBoxVm = Tools.MessageBoxVm.CreateQuestionMessageBox(new Exception(brokenRule.Message), brokenRule.MessageBoxButton);
                    break;
            }

            ConsoleWindow.DialogBoxHelper.ShowDialog(messageBoxVm);
        }

        /// <summary>
        /// Shows the rule only when its button is OK. A rule with any other button is skipped
        /// without a dialog, such as the YesNo rules that the member-selection helpers return after
        /// asking their own question.
        /// </summary>
        public static void ShowMessageBox(BrokenRule brokenRule)
        {
            Tools.MessageBoxVm messageBoxVm = null;

            if (brokenRule.MessageBoxButton == Tools.MessageBoxButton.OK)
            {
                switch (brokenRule.MessageBoxImage)
                {
                    case Tools.MessageBoxImage.Error:
                        messageBoxVm = Tools.MessageBoxVm.CreateErrorMessageBox(new Exception(brokenRule.Message), brokenRule.MessageBoxButton);
                        break;
                    case Tools.MessageBoxImage.Information:
                        messageBoxVm = Tools.MessageBoxVm.CreateInfoMessageBox(new Exception(brokenRule.Message), brokenRule.MessageBoxButton);
                        break;
                    case Tools.MessageBoxImage.Question:
                        messageBoxVm = Tools.MessageBoxVm.CreateQuestionMessageBox(new Exception(brokenRule.Message), brokenRule.MessageBoxButton);
                        break;
                }

                ConsoleWindow.DialogBoxHelper.ShowDialog(messageBoxVm);
            }
        }
    }
}
