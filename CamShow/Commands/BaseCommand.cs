/*
 * Wraps a delegate pair as a WPF ICommand: Execute calls the stored action, and CanExecute asks
 * the optional predicate, treating a missing one as always allowed.
 */
using System;
using System.Windows.Input;

namespace CamShow.Commands
{
    /// <summary>
    /// 由执行方法和可执行判断（可为null）构成的命令
    /// </summary>
    public class BaseCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public BaseCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Subscriptions go straight to CommandManager.RequerySuggested, so WPF re-queries
        /// CanExecute on its own after input and focus changes.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
