using System;
using System.Collections.Generic;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;

namespace Zennenex.POS.Console.ViewModel.Tools
{
    /// <summary>
    /// The console's message box shown through the dialog service: a title, the message (taken from
    /// the exception), its buttons, any choice buttons and its image; OK/Yes closes it with true,
    /// No with false.
    /// </summary>
    public class MessageBoxVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        public MessageBoxVm(string title, Exception exception, MessageBoxButton messageBoxButton, MessageBoxImage image)
        {
            Title = title;
            Message = exception.Message;
            Button = messageBoxButton;
            Image = image;
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CancelCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        public MessageBoxVm()
        {
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CancelCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        /// <summary>
        /// The older form: TypeMessage and KindMessage name the same buttons and images.
        /// </summary>
        public MessageBoxVm(string title, Exception exception, TypeMessage typeMessage, KindMessage kindMessage)
            : this(title, exception, typeMessage == TypeMessage.yesNo ? MessageBoxButton.YesNo : MessageBoxButton.OK, (MessageBoxImage)kindMessage)
        {
        }

        public static MessageBoxVm CreateErrorMessageBox(Exception exception, MessageBoxButton messageBoxButton)
        {
            return new MessageBoxVm("خطا", exception, messageBoxButton, MessageBoxImage.Error);
        }

        public static MessageBoxVm CreateInfoMessageBox(Exception exception, MessageBoxButton messageBoxButton)
        {
            return new MessageBoxVm("پیام", exception, messageBoxButton, MessageBoxImage.Information);
        }

        public static MessageBoxVm CreateQuestionMessageBox(Exception exception, MessageBoxButton messageBoxButton)
        {
            return new MessageBoxVm("سوال", exception, messageBoxButton, MessageBoxImage.Question);
        }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public MessageBoxButton Button { get; private set; }
        public MessageBoxImage Image { get; private set; }
        /// <summary>
        /// Choices shown beside OK/Cancel, each running its own command (the delivery page's
        /// couriers); null for a plain message.
        /// </summary>
        public List<ButtonVm> Buttons { get; set; }
        public DialogActionCommand OkCommand { get; private set; }
        public DialogActionCommand CancelCommand { get; private set; }
    }
}
