using System;
using System.Windows.Input;

namespace Zennenex.POS.ViewModel
{
    /// <summary>
    /// Command that can always execute; it hands its parameter, as T, to the given action.
    /// </summary>
    public class GenericAlwaysOnCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public GenericAlwaysOnCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter == null ? default(T) : (T)parameter);
        }
    }
}
