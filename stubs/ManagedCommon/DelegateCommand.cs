// Stand-in for QuickBooks' ManagedCommon library: a command made from an action, as the view models bind them.
using System;
using System.Windows.Input;

namespace ManagedCommon.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public DelegateCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Hands the parameter on to the action.
        /// </summary>
        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
