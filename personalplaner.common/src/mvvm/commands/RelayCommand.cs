/*
 * Adapts delegates to WPF's ICommand. Execute calls the stored action and CanExecute calls the
 * optional predicate. Handlers of CanExecuteChanged are passed straight on to
 * CommandManager.RequerySuggested, so WPF asks CanExecute again whenever it suggests a requery.
 * The generic subclass casts the object parameter to T before calling its typed delegates.
 */
using System;
using System.Windows.Input;

namespace personalplaner.common.mvvm.commands
{
    /// <summary>
    /// Command that calls execute, and canExecute when given (otherwise it can always execute).
    /// CanExecuteChanged follows CommandManager.RequerySuggested.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            if (execute == null)
            {
                // The action is required; failing here keeps Execute from throwing later on a null
                // delegate.
                throw new ArgumentNullException("execute");
            }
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
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    /// <summary>
    /// RelayCommand whose parameter is cast to T.
    /// </summary>
    public class RelayCommand<T> : RelayCommand
    {
        /// <summary>
        /// A null canExecute stays null so the base treats the command as always executable. The
        /// cast throws InvalidCastException for a parameter of another type, and
        /// NullReferenceException for a null parameter when T is a value type.
        /// </summary>
        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
            : base(parameter => execute((T)parameter), canExecute == null ? (Predicate<object>)null : parameter => canExecute((T)parameter))
        {
        }
    }
}
