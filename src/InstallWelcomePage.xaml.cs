using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using ZenraRex.Core;
using BundleVariables = ZenraRex.Core.BundleVariables;
using ZenraRex.Ui.Overridden_PageViewModels;

namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for the IntegratedPages/InstallWelcomePage
    /// </summary>
    [Export(typeof(Xeam.VisualInstaller.IBootstrapperPage))]
    public partial class InstallWelcomePage : UserControl, Xeam.VisualInstaller.IBootstrapperPage
    {

        /// <summary>
        /// Stays null until Initialize runs. The On* methods use it without a check.
        /// </summary>
        private InstallWelcomePageViewModel _model = null;

        #region IBoostrapperPage implementation

        public string PageName
        {
            get
            {
                return "InstallWelcome";
            }
        }

        /// <summary>
        /// Visual element of the page
        /// </summary>
        public FrameworkElement Page
        {
            get { return this; }
        }

        public InstallWelcomePage()
        {
            //Control built in non-designer-friendly style, so initialize everything here
            InitializeComponent();
        }

        /// <summary>
        /// Permits access to parent view model
        /// </summary>
        public void Initialize(Xeam.VisualInstaller.MainWindowViewModel mainViewModel)
        {
            _model = new InstallWelcomePageViewModel(mainViewModel);
            this.DataContext = _model;
        }

        /// <summary>
        /// Performs Tasks for Silent Installation Mode
        /// </summary>
        /// <returns></returns>
        public bool OnSilentInstall()
        {
            return this._model.OnSilentMode();
        }

        /// <summary>
        /// Performs Tasks for Passive Installation Mode
        /// </summary>
        /// <returns></returns>
        public bool OnPassiveInstall()
        {
            return this._model.OnPassiveMode();
        }

        public bool OnBeforeShowPage()
        {
            //Save the LastScreen and LastScreenStatus to session/db
            BundleVariables.Variables.LastScreen = DSI.Core.WinformInstall.WinFormInstallScreens.LICENSE_AGREEMENT;
            // Cleared so that the FinishPage append starts from an empty status instead of a value
            // left by an earlier flow.
            BundleVariables.Variables.LastScreenStatus = string.Empty;
            // The view model decides whether to show the page. The maintenance page always returns
            // true instead.
            return this._model.OnBeforeShowPage();
        }
        #endregion
    }
}
