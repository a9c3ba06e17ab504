/*
 * Replaces the library maintenance page's Repair and Uninstall commands with wrappers that add
 * pre-checks and logging. Each wrapper first saves the chosen action in LastScreenStatus. It then
 * refuses to go on, showing a message box, while a process matching the program's display name is
 * running. Otherwise it logs the start of the operation with the program, version, build and OS,
 * and runs the base command. CanExecute defers entirely to the base command, so enablement is
 * unchanged.
 */
using System.Windows;
using System.Windows.Input;
using BundleVariables = ZenraRex.Core.BundleVariables;
using ZenraRex.Core.Logging;
using ZenraRex.Ui.Classes;
using DSI.Core.UI.Win;
using DSI.Core.WinformInstall;
using Xeam.VisualInstaller;



namespace ZenraRex.Ui.Overridden_PageViewModels
{
    class MaintenanceWelcomePageViewModel : Xeam.VisualInstaller.MaintenanceWelcomePageViewModel
    {
        public MaintenanceWelcomePageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel) { }

        #region Command Logic

        #region "Repair Command Logic"
        private class RepairCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                //Save status for logging
                BundleVariables.Variables.LastScreenStatus = "Repair";
                // The status is saved before this check, so it records the choice even when the
                // action is blocked here.
                if (DSI.Core.UI.Win.Common.ProcessIsRunning(BundleVariables.Variables.Program.DisplayName))
                {
                    Classes.Common.ShowThemedMessageBox(BundleVariables.Variables.Program.ShortName + " must be closed before it can be repaired.");
                    return;
                }
                SetupLog.LogBeginInstallAsync(WinFormInstallStatus.REPAIR, BundleVariables.Variables.Program, BundleVariables.Variables.SoftwareMajorVersion, BundleVariables.Variables.SoftwareBuild, BundleVariables.Variables.OSVersion.ToString());
                
                // The base command runs only after the begin-install log call has been issued.
                baseCommand.Execute(null);
                
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }           
        }
        #endregion

        #region "Uninstall Command Logic"
        private class UninstallCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {

                BundleVariables.Variables.LastScreenStatus = "Uninstall";
                if (DSI.Core.UI.Win.Common.ProcessIsRunning(BundleVariables.Variables.Program.DisplayName))
                {
                    Classes.Common.ShowThemedMessageBox(BundleVariables.Variables.Program.ShortName + " must be closed before it can be uninstalled.");
                    return;
                }
                SetupLog.LogBeginInstallAsync(WinFormInstallStatus.UNINSTALL, BundleVariables.Variables.Program, BundleVariables.Variables.SoftwareMajorVersion, BundleVariables.Variables.SoftwareBuild, BundleVariables.Variables.OSVersion.ToString());
                baseCommand.Execute(null);

            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }
        #endregion

        #endregion


        #region Commands
        /// <summary>
        /// Overridden Repair Command.
        /// </summary>
        public new ICommand RepairCommand
        {
            get
            {
                // Each read builds a new wrapper around base.RepairCommand. Because the property
                // uses new rather than override, only code that sees this class's type gets the
                // wrapper; code typed as the base class still gets the unwrapped command.
                return new RepairCommandLogic().Command(this, base.RepairCommand);
            }
        }

        /// <summary>
        /// Overridden Uninstall Command.
        /// </summary>
        public new ICommand UninstallCommand
        {
            get
            {
                // This works the same as RepairCommand, but wraps base.UninstallCommand.
                return new UninstallCommandLogic().Command(this, base.UninstallCommand);
            }

        }

        #endregion
    }
}
