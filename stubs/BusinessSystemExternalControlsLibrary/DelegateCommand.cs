// Stand-in for BusinessSystemExternalControlsLibrary's DelegateCommand: an ICommand that runs a
// delegate with the command parameter.
using System;
using System.Windows.Input;

namespace BusinessSystemExternalControlsLibrary
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _executeMethod;
        private readonly bool _isAutomaticRequeryDisabled;

        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, false)
        {
        }

        /// <param name="isAutomaticRequeryDisabled">True keeps the command off WPF's
        /// CommandManager.RequerySuggested.</param>
        public DelegateCommand(Action<T> executeMethod, bool isAutomaticRequeryDisabled)
        {
            if (executeMethod == null)
                throw new ArgumentNullException("executeMethod");

            _executeMethod = executeMethod;
            _isAutomaticRequeryDisabled = isAutomaticRequeryDisabled;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (!_isAutomaticRequeryDisabled)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (!_isAutomaticRequeryDisabled)
                    CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _executeMethod((T)parameter);
        }
    }
}
