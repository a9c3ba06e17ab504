/*
 * Error-page view model that shows a fixed title and a message built from the program short name
 * and support phone, while keeping the base values for logging. Before showing, it records the
 * base error and sends an error end record unless one was already sent.
 */
using System;
using DSI.Core.WinformInstall;
using ZenraRex.Core;
using ZenraRex.Core.Logging;
using Xeam.VisualInstaller;
using MainWindowViewModel = Xeam.VisualInstaller.MainWindowViewModel;

namespace ZenraRex.Ui.Overridden_PageViewModels
{
    internal class FinishErrorPageViewModel : Xeam.VisualInstaller.FinishErrorPageViewModel
    {
        public FinishErrorPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel)
        {
        }
        
        public FinishErrorPageViewModel() : this(null)
        {
        }

        /// <summary>
        /// The getter ignores what the setter stores in base.Title, so the page always shows this
        /// text.
        /// </summary>
        public new string Title
        {
            get { return "Installation Failed"; }
            set { base.Title = value; }
        }

        public new string ErrorMessage
        {
            get
            {
                return string.Format(
                    "An unexpected error occurred while installing {0}.  Please contact our Customer Support team at {1} for assistance.",
                    Core.BundleVariables.Variables.Program.ShortName, Core.BundleVariables.Variables.SupportPhone);
            }
            set { base.ErrorMessage = value; }
        }

        public bool OnBeforeShowPage()
        {
            try
            {
                // Appends the base error, not the displayed text; any exception is only logged and
                // true is still returned, so the page always shows.
                Core.BundleVariables.Variables.LastScreenStatus += base.ErrorMessage;
                SetupLog.ReportProgress("Finish Error Show");
                SetupLog.ReportProgress("Installation Mode [" + InstallationMode + "]");

                if (!SetupLog.LoggedEndWinFormInstall)
                    SetupLog.LogEndInstallAsync(WinFormInstallStatus.ERROR_STATUS, base.ErrorMessage);
            }
            catch (Exception ex)
            {
                SetupLog.ReportProgress(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return true;
        }
    }
}
