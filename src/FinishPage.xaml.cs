/*
 * Provides the closing page of the installer, exported as an IBootstrapperPage, that shows the
 * outcome and records how the install ended. Initialize must run first, because it creates the
 * FinishPageViewModel that every other member reads through _model. Initialize adjusts the view
 * model's title and close-button text to the outcome before binding it as DataContext.
 * OnBeforeShowPage appends the subtitle to LastScreenStatus, logs the installation mode, and
 * reports one end-of-install status through SetupLog.
 */
using BundleVariables = ZenraRex.Core.BundleVariables;
using ZenraRex.Core.Logging;
using System.Windows;
using Xeam.VisualInstaller;
using System.Windows.Controls;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using DSI.Core.WinformInstall;

namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for FinishPage.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class FinishPage : UserControl, IBootstrapperPage
    {
        private FinishPageViewModel _model = null;
        public FinishPage()
        {
            //Control built in non-designer-friendly style, so initialize everything here
            InitializeComponent();
        }
        #region IBoostrapperPage implementation

        public string PageName
        {
            get
            {
                return "Finish";
            }
        }

        /// <summary>
        /// Visual element of the page
        /// </summary>
        public System.Windows.FrameworkElement Page
        {
            get { return this; }
        }

        /// <summary>
        /// Permits access to parent view model
        /// </summary>
        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new FinishPageViewModel(mainViewModel);
            // A pending reboot takes precedence over the completion wording. The completion check
            // lowercases the title, so "Installation Complete" and "installation complete" both
            // match.
            if (_model.RestartRequiredVisibility == Visibility.Visible)
            {
                this._model.Title = "Reboot required to complete installation";
            }
            else if (_model.Title.ToLower().Contains("installation complete"))
            {
                _model.ButtonCloseText = "Finish";
                _model.Title = "Congratulations, " + BundleVariables.Variables.Program.ShortName + " has been installed";
            }
            this.DataContext = _model;
        }

        public bool OnSilentInstall()
        {
            return this._model.OnSilentMode();
        }

        public bool OnPassiveInstall()
        {
            return this._model.OnPassiveMode();
        }

        public bool OnBeforeShowPage()
        {
            try
            {
                // This appends to any status already saved rather than replacing it.
                BundleVariables.Variables.LastScreenStatus += this._model.Subtitle;
                SetupLog.ReportProgress("Finish Error Show", Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard);
                SetupLog.ReportProgress("Installation Mode [" + this._model.InstallationMode + "]", Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard);                
                // The checks run in priority order, so a reboot outranks a warning and a warning
                // outranks cancellation. Cancellation is detected only from this exact-case title
                // text. Any other outcome is reported as successful.
                if (this._model.RestartRequiredVisibility.Equals(Visibility.Visible))
                {
                    //Needs reboot
                    SetupLog.LogEndInstallAsync(WinFormInstallStatus.REBOOT_REQUIRED);
                }
                else if (this._model.WarningMessageVisibility.Equals(Visibility.Visible))
                {
                    //Success with warning
                    SetupLog.LogEndInstallAsync(WinFormInstallStatus.SUCCESSFUL_WITH_WARNING, this._model.WarningMessage);
                }
                else if (this._model.Title.Contains("The process has been cancelled."))
                {
                    //User cancel
                    SetupLog.LogEndInstallAsync(WinFormInstallStatus.CANCELLED_BY_USER);
                }
                else
                {
                    //Assume success
                    SetupLog.LogEndInstallAsync(WinFormInstallStatus.SUCCESSFUL);
                }
                
            }
            catch
            {
                //Throw out all exceptions
            }
            // Because the catch above swallows every exception, the page is still shown even if
            // logging fails.
            return true;
        }
        #endregion
    }
}
