using System;
using System.Windows.Input;

namespace Zennenex.POS.ViewModel
{
    /// <summary>
    /// Command that can always execute; it runs the given action and ignores the parameter.
    /// </summary>
    public class AlwaysOnCommand : ICommand
    {
        private readonly Action _execute;

        public AlwaysOnCommand(Action execute)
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

        public void Execute()
        {
            _execute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
