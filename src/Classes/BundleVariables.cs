/*
 * Shared static access to the installer UI: holds the main window, registers the bootstrapper view
 * model with the core base class, and hooks SetupLog handlers to bootstrapper events. Both setters
 * take effect only while their value is still unset, so the first caller wins. ShowDebug and
 * CloseMainWindow dereference MainWindow, so SetMainWindow must have stored a window first.
 */
using System.Windows;
using ZenraRex.Core.Logging;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui.Classes
{
    internal class BundleVariables :  ZenraRex.Core.BundleVariables
    {
        /// <summary>
        /// Static so the page view models can reach the window. Set by SetMainWindow and read by
        /// ShowDebug, the cancel command and the themed message box. Stored as an object and used
        /// only in the methods that need the window, so the class also loads where WPF is missing.
        /// </summary>
        public static MainWindow MainWindow
        {
            get { return (MainWindow)_mainWindow; }
            set { _mainWindow = value; }
        }

        private static object _mainWindow;

        public BundleVariables(MainWindowViewModel mainWindowViewModel) : base(mainWindowViewModel)
        {
        }

        /// <summary>
        /// A null argument leaves the slot empty, so a later call can still assign one.
        /// </summary>
        public static void SetMainWindow(MainWindow mainWindow)
        {
            if (MainWindow == null)
            {
                MainWindow = mainWindow;
            }
        }

        /// <summary>
        /// Runs its body only for the first non-null view model: stores it in the inherited static,
        /// keeps a new instance in _instance, then attaches the log handlers.
        /// </summary>
        public static void SetMainWindowViewModel(MainWindowViewModel mainWindowViewModel)
        {
            if (MainWindowViewModel == null && mainWindowViewModel != null)
            {
                MainWindowViewModel = mainWindowViewModel;
                _instance = new BundleVariables(MainWindowViewModel);

                SetEventHandlersForBootstrapper();
            }
        }

        /// <summary>
        /// Every call adds another subscription per event, since += stacks handlers; the guarded
        /// call in SetMainWindowViewModel runs it once.
        /// </summary>
        public static void SetEventHandlersForBootstrapper()
        {
            SetupLog.ReportProgress("Attaching Event Handlers For Bootstrapper");

            if (MainWindowViewModel != null)
            {
                MainWindowViewModel.Bootstrapper.Error += SetupLog.BootstrapperErrorEventHandler;
                MainWindowViewModel.Bootstrapper.ExecuteBegin += SetupLog.BootstrapperExecuteBeginEventHandler;
                MainWindowViewModel.Bootstrapper.ExecuteComplete += SetupLog.BootstrapperExecuteCompleteEventHandler;
                MainWindowViewModel.Bootstrapper.ExecutePackageBegin += SetupLog.BootstrapperExecutePackageBeginEventHandler;
                MainWindowViewModel.Bootstrapper.ExecutePackageComplete += SetupLog.BootstrapperExecutePackageCompleteEventHandler;
                MainWindowViewModel.Bootstrapper.CacheVerifyBegin += SetupLog.BootstrapperCacheVerifyBeginEventHandler;
                MainWindowViewModel.Bootstrapper.CacheVerifyComplete += SetupLog.BootstrapperCacheVerifyCompleteEventHandler;
                MainWindowViewModel.Bootstrapper.CacheAcquireBegin += SetupLog.BootstrapperCacheAcquireBeginEventHandler;
                MainWindowViewModel.Bootstrapper.CacheAcquireComplete += SetupLog.BootstrapperCacheAcquireCompleteEventHandler;
                MainWindowViewModel.Bootstrapper.Shutdown += SetupLog.BootstrapperShutdownEventHandler;
            }

            SetupLog.ReportProgress("Attaching Event Handlers For Bootstrapper Completed");
        }

        public static void ShowDebug()
        {
            if (Variables.DevMode)
                ShowDebugWindow();
        }

        private static void ShowDebugWindow()
        {
            // Only acts when the debug window is not already visible, so repeated calls do not
            // re-show or refocus anything.
            if (!Visibility.Visible.Equals(MainWindow.DebugWindow.Visibility))
            {
                MainWindow.DebugWindow.Show();

                // Reactivates the main window after showing the debug window; toggling Topmost on
                // then off raises it above other windows without leaving it pinned on top.
                MainWindow.Activate();
                MainWindow.Topmost = true;
                MainWindow.Topmost = false;
                MainWindow.Focus();
            }
        }

        public static void CloseMainWindow()
        {
            MainWindow.Close();
        }
    }
}
