/*
 * Progress page view model that also registers the bootstrapper view model with the shared
 * variables, mirrors each package message into the status and log, and reports the install start
 * and cancellation to SetupLog. Cancel logs a user cancellation, then either closes the main
 * window during uninstall or runs the base cancel command.
 */
using System;
using System.Windows.Input;
using ZenraRex.Ui.Classes;
using DSI.Core.WinformInstall;
using ZenraRex.Core.Logging;
using Xeam.VisualInstaller;
using MainWindowViewModel = Xeam.VisualInstaller.MainWindowViewModel;

namespace ZenraRex.Ui.Overridden_PageViewModels
{
    internal class ProgressPageViewModel : Xeam.VisualInstaller.ProgressPageViewModel
    {
        public ProgressPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel)
        {
            // Registers only if nothing is registered yet; that call also creates the shared
            // instance and hooks the bootstrapper log handlers. The parameterless constructor
            // passes null, which SetMainWindowViewModel ignores.
            if(ZenraRex.Core.BundleVariables.MainWindowViewModel == null)
                BundleVariables.SetMainWindowViewModel(mainViewModel);
        }

        public ProgressPageViewModel() : this(null)
        {
        }

        public new string PackageMessage
        {
            get { return base.PackageMessage; }
            set
            {
                base.PackageMessage = value;
                // Overwrites LastScreenStatus with each message, so it holds the latest one.
                Core.BundleVariables.Variables.LastScreenStatus = value;
                SetupLog.ReportProgress(value);
            }
        }

        public new ICommand CancelCommand { get { return new CancelCommandLogic().Command(this, base.CancelCommand); } }

        public bool OnBeforeShowPage()
        {
            // An empty install id means no begin record exists yet, so one is sent here with
            // INSTALLING_AFTER_RESTART status instead of INSTALLING.
            if (Guid.Empty.Equals(SetupLog.GetInstallGuid()))
            {
                SetupLog.LogBeginInstallAsync(WinFormInstallStatus.INSTALLING_AFTER_RESTART,
                    Core.BundleVariables.Variables.Program, Core.BundleVariables.Variables.SoftwareMajorVersion, Core.BundleVariables.Variables.SoftwareBuild, Core.BundleVariables.Variables.OSVersion.ToString());
            }

            return true;
        }

        private class CancelCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                SetupLog.LogEndInstallAsync(WinFormInstallStatus.CANCELLED_BY_USER, "");

                // During uninstall, the window is closed directly instead of running the base
                // cancel command.
                if (parentClass.InstallationMode == Xeam.VisualInstaller.Status.InstallationMode.UNINSTALL)
                {
                    BundleVariables.CloseMainWindow();
                }
                else
                {
                    baseCommand.Execute(null);
                }
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }
    }
}
