/*
 * Provides the welcome screen: a page exported to composition as IBootstrapperPage that creates
 * its view model in Initialize and forwards the mode and show hooks to it. The view model sets its
 * title, button captions and body text once in its constructor and answers true for both silent
 * and passive mode. When the page shows, it records the screen in the shared Variables and writes
 * start-of-install log entries. Failures in that logging are caught and logged instead of being
 * passed to the caller.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using ZenraRex.Ui.Classes;
using ZenraRex.Core;
using static ZenraRex.Core.BundleVariables;
using ZenraRex.Core.Logging;
using ZenraRex.Ui.Properties;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using DSI.Core.WinformInstall;
using Xeam;
using Xeam.Base.MVVM;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui.IntegratedPages
{
    /// <summary>
    /// Interaction logic for WelcomePage.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class WelcomePage : UserControl, IBootstrapperPage
    {
        /// <summary>
        /// Null until Initialize runs, so the mode and show hooks must not be called before it.
        /// </summary>
        WelcomePageViewModel _model;

        public WelcomePage()
        {
            InitializeComponent();
        }

        public string PageName
        {
            get { return "WelcomePage"; }
        }

        public FrameworkElement Page
        {
            get { return this; }
        }

        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new WelcomePageViewModel(mainViewModel);
            DataContext = _model;
        }

        public bool OnSilentInstall()
        {
            return _model.OnSilentMode();
        }

        public bool OnPassiveInstall()
        {
            return _model.OnPassiveMode();
        }

        public bool OnBeforeShowPage()
        {
            return _model.OnBeforeShowPage();
        }
    }

    public class WelcomePageViewModel : PageViewModelBase
    {
        #region Page Properties
        string _title;
        string _customLabelText;
        string _buttonCancelText;
        string _buttonPreviousText;
        bool _nextButtonEnabled;

        /// <summary>
        /// These setters store the value without raising change notification themselves; values set
        /// in the constructor are in place before Initialize assigns DataContext, so bindings see
        /// them.
        /// </summary>
        public string Title { get { return _title; } set { _title = value; } }
        public string CustomLabelText { get { return _customLabelText; } set { _customLabelText = value; } }
        public string ButtonCancelText { get { return _buttonCancelText; } set { _buttonCancelText = value; } }
        public string ButtonPreviousText { get { return _buttonPreviousText; } set { _buttonPreviousText = value; } }
        public bool NextButtonEnabled { get { return _nextButtonEnabled; } set { _nextButtonEnabled = value; } }
        #endregion

        public WelcomePageViewModel(MainWindowViewModel mainViewModel): base(mainViewModel)
        {
            NextButtonEnabled = true;
            ButtonCancelText = LocalizationReader.GetString("Button_Cancel");
            ButtonPreviousText = LocalizationReader.GetString("Button_Previous");
            Title = "Congratulations!";
            // The body text is built only once, here, so it uses Variables.Program.ShortName as it
            // stands when the view model is created.
            CustomLabelText = "You are on your way to a better business." + Environment.NewLine + Environment.NewLine + "Please click 'Yes' or 'Accept' to any prompts to allow installation to proceed." + Environment.NewLine + Environment.NewLine + "How long will this installation take?" + Environment.NewLine + "Many factors, such as internet and system speed, contribute to installation times. " + Variables.Program.ShortName + " is built on leading Microsoft technologies like SQL Server and .NET. Depending upon your computer's current configuration, the " + Variables.Program.ShortName + " installer will install these system files as well." + Environment.NewLine + Environment.NewLine + "So please sit back and relax while we deliver software to take your business to the next level!";
        }

        /// <summary>
        /// Chains to the main constructor with a null main view model.
        /// </summary>
        public WelcomePageViewModel() : this(null) { }

        /// <summary>
        /// Returns true in every case, with no check of page state; OnSilentMode below does the
        /// same.
        /// </summary>
        public override bool OnPassiveMode()
        {
            return true;
        }

        public override bool OnSilentMode()
        {
            return true;
        }

        public bool OnBeforeShowPage()
        {
            Variables.LastScreen = WinFormInstallScreens.WELCOME;
            // Clears any status left by an earlier screen, since this screen stores no status of
            // its own.
            Variables.LastScreenStatus = "";

            try
            {
                // Refers to the Ui.Classes BundleVariables type, not the statically imported Core
                // one that supplies Variables.
                Classes.BundleVariables.ShowDebug();
                SetupLog.ReportProgress("Progress Window Show", LogLevel.Standard);
                SetupLog.ReportProgress("Installation Mode [" + InstallationMode + "]", LogLevel.Standard);
                SetupLog.LogBeginInstallAsync(WinFormInstallStatus.INSTALLING, Variables.Program, Variables.SoftwareMajorVersion, Variables.SoftwareBuild, Variables.OSVersion.ToString());
            }
            catch (Exception ex)
            {
                // Catches a failure from any of the four calls above and logs it; an exception
                // thrown by ReportProgress inside this block is not caught by this method.
                SetupLog.ReportProgress("Exception Thrown Showing Progress Show", LogLevel.Standard);
                SetupLog.ReportProgress("Exception Message: " + ex.Message, LogLevel.Standard);
                SetupLog.ReportProgress("Exception Stack Trace: " + ex.StackTrace, LogLevel.Standard);
            }
            

            // Returns true whether or not the logging block succeeded.
            return true;
        }
    }
}
