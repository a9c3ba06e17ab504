using System;
using System.Windows.Input;

namespace ZenraRex.Ui.Classes
{
    /// <summary>
    /// Based on: https://msdn.microsoft.com/en-us/magazine/dn237302.aspx
    /// </summary>
    public class Command : ICommand
    {
        /// <summary>
        /// Both delegates are stored as given. A null delegate makes the matching ICommand call
        /// throw.
        /// </summary>
        private readonly Func<object, bool> _canExecute;
        private readonly Action<object> _execute;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Execute"></param>
        /// <param name="CanExecute"></param>
        public Command(Action<object> Execute, Func<object, bool> CanExecute)
        {
            _execute = Execute;
            _canExecute = CanExecute;
        }

        /// <summary>
        /// ICommand.CanExecute
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public bool CanExecute(object parameters)
        {
            // The parameter from the binding is passed through unchanged.
            return _canExecute(parameters);
        }

        /// <summary>
        /// ICommand.Execute
        /// </summary>
        /// <param name="parameters"></param>
        public void Execute(object parameters)
        {
            _execute(parameters);
        }

        /// <summary>
        /// ICommand.CanExecuteChanged
        /// </summary>
        public event EventHandler CanExecuteChanged;
    }
}
