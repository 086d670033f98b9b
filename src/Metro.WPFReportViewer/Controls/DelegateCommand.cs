using System;
using System.Windows.Input;

namespace Metro.WPFReportViewer.Controls
{
    /// <summary>
    /// Parameterless command. A null canExecute means the command can always execute; WPF
    /// re-queries it whenever the command manager suggests.
    /// </summary>
    class DelegateCommand : ICommand
    {
        private readonly Action _action;
        private readonly Func<bool> _canExecute;

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public DelegateCommand(Action action, Func<bool> canExecute = null)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            // Execute checks CanExecute again, so the action never runs while the predicate
            // returns false.
            if (!CanExecute(parameter))
            {
                return;
            }
            _action();
        }
    }
}
