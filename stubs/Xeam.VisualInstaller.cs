// Plain stand-in for the host framework (Xeam.VisualInstaller), which runs inside WiX 3's Burn
// engine: only the types and members the plug-in calls, each doing the host's plain part.
// No field of a view-model type here is a WPF type, so Mono can load them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xeam.Base.UI.Theming.ThemeEngines;
using Xeam.VisualInstaller.Status;

namespace Xeam.VisualInstaller.Status
{
    /// <summary>The host's installation modes; 5 is uninstall.</summary>
    public enum InstallationMode
    {
        INSTALL = 0,
        REPAIR = 1,
        UNINSTALL = 5
    }
}

namespace Xeam.VisualInstaller
{
    /// <summary>A page the host finds through MEF, initializes and shows in its order.</summary>
    public interface IBootstrapperPage
    {
        string PageName { get; }
        FrameworkElement Page { get; }
        void Initialize(MainWindowViewModel mainViewModel);
        bool OnSilentInstall();
        bool OnPassiveInstall();
        bool OnBeforeShowPage();
    }

    /// <summary>The host's model of the bundle; the plug-in only hands it on.</summary>
    public class Model
    {
    }

    /// <summary>The host's main view model: the Burn application and the page navigation.</summary>
    public class MainWindowViewModel
    {
        public MainWindowViewModel(BootstrapperApplication bootstrapper)
        {
            Bootstrapper = bootstrapper;
        }

        public BootstrapperApplication Bootstrapper { get; }
        public Model Model { get; } = new Model();
        public Theme Theme { get; set; }
        public InstallationMode InstallationMode { get; set; }

        /// <summary>The page shown, as an index in the host's order.</summary>
        public int PageIndex { get; set; }

        public bool Cancelled { get; private set; }

        /// <summary>Raised with +1 after Next, -1 after Previous and 0 after Cancel.</summary>
        public event Action<int> Navigated;

        public void Next() { PageIndex++; Navigated?.Invoke(1); }

        public void Previous() { PageIndex--; Navigated?.Invoke(-1); }

        public void Cancel() { Cancelled = true; Navigated?.Invoke(0); }
    }

    /// <summary>The host's main window.</summary>
    public class MainWindow : Window
    {
        public Window DebugWindow { get; set; }
        public ThemeBase ThemeBase { get; set; }
        public Color AccentColor { get; set; } = Colors.SteelBlue;
        public Color AccentContrastColor { get; set; } = Colors.White;
    }

    /// <summary>The base of the host's page view models: a property store raising PropertyChanged.</summary>
    public abstract class PageViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        protected PageViewModelBase(MainWindowViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
        }

        protected MainWindowViewModel MainViewModel { get; }

        public Model Model => MainViewModel.Model;

        public InstallationMode InstallationMode => MainViewModel.InstallationMode;

        public virtual bool OnSilentMode() => true;

        public virtual bool OnPassiveMode() => true;

        public event PropertyChangedEventHandler PropertyChanged;

        protected T GetValue<T>(Expression<Func<T>> property)
        {
            return _values.TryGetValue(NameOf(property), out var value) ? (T)value : default(T);
        }

        protected void SetValue<T>(Expression<Func<T>> property, T value)
        {
            _values[NameOf(property)] = value;
            RaisePropertyChanged(NameOf(property));
        }

        protected void RaisePropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        private static string NameOf<T>(Expression<Func<T>> property) => ((MemberExpression)property.Body).Member.Name;
    }

    /// <summary>The host's texts in English.</summary>
    public static class LocalizationReader
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "Button_Cancel", "Cancel" },
            { "Button_Previous", "Back" }
        };

        public static string GetString(string key) => Texts.TryGetValue(key, out var text) ? text : key;
    }
}
