using System;
using System.Windows.Input;

namespace Zennenex.POS.ViewModel
{
    /// <summary>
    /// Command over a parameter of type T: it executes only when canExecute (if given) allows it.
    /// </summary>
    public class GenericCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public GenericCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // With no canExecute the command is always enabled. A parameter of the wrong type
            // throws here, during WPF's requery as well.
            return _canExecute == null || _canExecute(parameter == null ? default(T) : (T)parameter);
        }

        public void Execute(object parameter)
        {
            // Execute does not consult canExecute, so calling it directly bypasses the predicate.
            _execute(parameter == null ? default(T) : (T)parameter);
        }
    }
}
