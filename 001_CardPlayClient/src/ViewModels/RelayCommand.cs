using System;
using System.Windows.Input;

namespace CardPlay.Client.ViewModels {
    /// <summary>
    /// A command that hands its parameter to a delegate; it can always execute.
    /// </summary>
    public class RelayCommand<T> : ICommand {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute) {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) {
            return true;
        }

        public void Execute(object parameter) {
            _execute((T)parameter);
        }
    }
}
