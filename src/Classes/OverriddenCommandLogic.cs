/*
 * Base for per-page command overrides: Command wraps a page and its original command in a new
 * Command whose delegates call the subclass's Execute and CanExecute, ignoring the command
 * parameter.
 */
using System.Windows.Input;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui.Classes
{
    public abstract class OverriddenCommandLogic
    {
        protected abstract void Execute<T>(T parentClass, ICommand baseCommand) where T : PageViewModelBase;
        protected abstract bool CanExecute<T>(T parentClass, ICommand baseCommand) where T : PageViewModelBase;

        public ICommand Command<T>(T parentClass, ICommand baseCommand) where T : PageViewModelBase
        {
            return new Command(param => Execute(parentClass, baseCommand), param => CanExecute(parentClass, baseCommand));
        }
    }
}
