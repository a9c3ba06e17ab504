using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using ZenraRex.Core;
using ZenraRex.Core.Logging;
using ZenraRex.Ui.Classes;
using Xeam.Base.MVVM;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui.IntegratedPages
{
    /// <summary>
    /// Custom view model of the Initialize Setup page
    /// </summary>
    public class InitializeSetupViewModel : PageViewModelBase
    {
        #region Properties

        /// <summary>
        /// The Page Title. 
        /// </summary>
        public String Title
        {
            get { return GetValue(() => Title); }
            set { SetValue(() => Title, value); }
        }

        /// <summary>
        /// The Page Sub Title. 
        /// </summary>
        public String SubTitle
        {
            get { return GetValue(() => SubTitle); }
            set { SetValue(() => SubTitle, value); }
        }

        /// <summary>
        /// The Text for the cancel button.
        /// </summary>
        public string ButtonCancelText
        {
            get { return GetValue(() => ButtonCancelText); }
            set { SetValue(() => ButtonCancelText, value); }
        }

        /// <summary>
        /// The Text for the previous button.
        /// </summary>
        public string ButtonPreviousText
        {
            get { return GetValue(() => ButtonPreviousText); }
            set { SetValue(() => ButtonPreviousText, value); }
        }

        /// <summary>
        /// The Custom Text.
        /// </summary>
        public string CustomText
        {
            get { return GetValue(() => CustomText); }
            set { SetValue(() => CustomText, value); }
        }
        
        /// <summary>
        /// The Text for the Custom Label.
        /// </summary>
        public string CustomLabelText
        {
            get { return GetValue(() => CustomLabelText); }
            set { SetValue(() => CustomLabelText, value); }
        }

        #region Enabled

        /// <summary>
        /// Determines whether the Next button is enabled.
        /// </summary>
        public bool NextButtonEnabled
        {
            get { return GetValue(() => NextButtonEnabled); }
            set { SetValue(() => NextButtonEnabled, value); }
        }

        /// <summary>
        /// Command that enables the Next button
        /// </summary>
        public ICommand EnableNextButtonCommand
        {
            get
            {
                // Each get builds a new RelayCommand. It only ever sets NextButtonEnabled to true,
                // never back to false.
                return new RelayCommand(param =>
                {
                    NextButtonEnabled = true;
                });
            }
        }

        
        #endregion

        #endregion

        #region Functions

        /// <summary>
        /// Construction also hands the main view model to Classes.BundleVariables, so every new
        /// instance passes it again.
        /// </summary>
        public InitializeSetupViewModel(MainWindowViewModel mainViewModel)
            : base(mainViewModel)
        {
            //Pass the VM to BootStrapper Variable Class
            Classes.BundleVariables.SetMainWindowViewModel(mainViewModel);
        }

        /// <summary>
        /// Passes null both to the base class and to SetMainWindowViewModel.
        /// </summary>
        public InitializeSetupViewModel () : this (null)
        {
        }

        /// <summary>
        /// Always true in passive mode, whatever the page state.
        /// </summary>
        public override bool OnPassiveMode() { return true; }

        /// <summary>
        /// Always true in silent mode, whatever the page state.
        /// </summary>
        public override bool OnSilentMode() { return true; }

        /// <summary>
        /// Before showing this screen. Perform the necessary logic.
        /// </summary>
        /// <returns></returns>
        public bool OnBeforeShowPage()
        {
            try
            {
                // Failures here are caught and logged below, so a debug-window problem does not
                // stop setup.
                ZenraRex.Ui.Classes.BundleVariables.ShowDebug();
                
                SetupLog.ReportProgress("Installation Mode [" + this.InstallationMode + "]", LogLevel.Standard);
            }
            catch (Exception ex)
            {
                // Logs the failing type name first, then the message and stack trace, both at
                // Standard level.
                SetupLog.ReportProgress("Exception Thrown On [" + this.GetType().Name + "] In Function [OnBeforeShowPage]", LogLevel.Standard);
                SetupLog.ReportProgress("Error: " + ex.Message + Environment.NewLine + ex.StackTrace, LogLevel.Standard);
            }
            // Returns false on both the success path and the exception path.
            return false;
        }

        #endregion
    }
}
