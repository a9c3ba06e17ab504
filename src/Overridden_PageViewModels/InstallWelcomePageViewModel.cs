/*
 * Welcome page view model whose Next command marks the license as agreed once the base Next
 * command has run, and whose model is exported through MEF under the contract Xeam.Model. Its
 * before-show hook only writes a progress line and always returns true.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;
using ZenraRex.Ui.Classes;
using ZenraRex.Core.Logging;
using Xeam.VisualInstaller;
using MainWindowViewModel = Xeam.VisualInstaller.MainWindowViewModel;

namespace ZenraRex.Ui.Overridden_PageViewModels
{
    internal class InstallWelcomePageViewModel : Xeam.VisualInstaller.InstallWelcomePageViewModel
    {
        public InstallWelcomePageViewModel(MainWindowViewModel mainViewModel)
            : base(mainViewModel)
        {
        }
        
        /// <summary>
        /// Builds a new wrapper on every read; it runs the base command and defers to its
        /// CanExecute with a null parameter.
        /// </summary>
        public new ICommand NextCommand { get { return new NextCommandLogic().Command(this, base.NextCommand); } }

        /// <summary>
        /// Exports the base model under this contract name so other MEF parts can import it.
        /// </summary>
        [Export("Xeam.Model")]
        public new Model Model => base.Model;

        public bool OnBeforeShowPage()
        {
            try
            {
                SetupLog.ReportProgress("License Agreement Show");
            }
            catch (Exception ex)
            {
                SetupLog.ReportProgress("Exception Thrown Showing Progress Show");
                SetupLog.ReportProgress("Exception Message: " + ex.Message);
                SetupLog.ReportProgress("Exception Stack Trace: " + ex.StackTrace);
            }
            return true;
        }

        private class PreviousCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                baseCommand.Execute(null);
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }

        private class NextCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                try
                {
                    // AgreedToLicense is set only after the base command returns; if it throws,
                    // the flag stays unchanged and the exception is written to the log instead of
                    // reaching the UI.
                    baseCommand.Execute(null);
                    Core.BundleVariables.Variables.AgreedToLicense = true;
                }
                catch (Exception ex)
                {
                    SetupLog.ReportProgress("Refresh Clicked Exception: " + ex.Message + " Stack Trace: [" + ex.StackTrace + "]");
                }
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }
    }
}
