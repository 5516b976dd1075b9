/*
 * Wraps a delegate as a WPF ICommand, with an optional predicate for CanExecute. The two factory
 * methods build commands that make a view model raise CloseRequested with true for OK or false for
 * cancel, ignoring the command parameter.
 */
namespace Zennenex.POS.Console.ViewModel.Dialog
{
    using System;
    using System.Windows.Input;
    
    public class DialogActionCommand : ICommand
    {
        private readonly Action<object> action;
        private readonly Predicate<object> predicate;
        private DialogActionCommand(Action<object> action) : this(action, null)
        {
        }

        public DialogActionCommand(Action<object> action, Predicate<object> predicate)
        {
            // Rejecting null here means Execute never has to check the delegate.
            if (action == null)
            {
                throw new ArgumentNullException("action", "You must specify an Action<T>.");
            }

            this.action = action;
            this.predicate = predicate;
        }

        internal static DialogActionCommand CreateOkCommand(IDialogCloseRequested sender)
        {
            return new DialogActionCommand(p => sender.RaiseCloseRequested(true));
        }

        internal static DialogActionCommand CreateCancelCommand(IDialogCloseRequested sender)
        {
            return new DialogActionCommand(p => sender.RaiseCloseRequested(false));
        }

        /// <summary>
        /// Routing through CommandManager.RequerySuggested lets WPF re-query CanExecute on its own
        /// schedule, so the class never raises this event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A command without a predicate can always execute.
            if (predicate == null)
            {
                return true;
            }

            return predicate(parameter);
        }

        /// <summary>
        /// Lets code call the command directly, as the courier selection does, without supplying a
        /// parameter.
        /// </summary>
        public void Execute()
        {
            this.Execute(null);
        }

        public void Execute(object parameter)
        {
            this.action(parameter);
        }
    }
    
}
