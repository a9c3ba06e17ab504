// Plain stand-in for the host framework's base library (Xeam.Base): only the members the
// plug-in calls, each doing the host's plain part.
using System;
using System.Windows.Input;
using System.Windows.Media;
using Xeam.Base.UI.Theming.ThemeEngines;

namespace Xeam.Base.MVVM
{
    /// <summary>A command that runs the given action and can always execute.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute(parameter);

        public event EventHandler CanExecuteChanged { add { } remove { } }
    }
}

namespace Xeam.Base.UI.Theming.ThemeEngines
{
    public enum Theme { Default }

    public enum ThemeBase { Light, Dark }
}

namespace Xeam.Base.UI
{
    /// <summary>The host's message box; the themed form shows the same box.</summary>
    public static class MessageBox
    {
        public static void Show(string message)
        {
            System.Windows.MessageBox.Show(message);
        }

        public static void Show(string message, Theme theme, ThemeBase themeBase, Color accentColor, Color accentContrastColor)
        {
            Show(message);
        }
    }
}
