using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using ZenraRex.Core;
using BundleVariables = ZenraRex.Core.BundleVariables;
using Xeam.VisualInstaller;
using ZenraRex.Ui.Overridden_PageViewModels;


namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for MaintenanceWelcomePage.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class MaintenanceWelcomePage : UserControl, IBootstrapperPage
    {
        /// <summary>
        /// Qualified because both Xeam.VisualInstaller and Overridden_PageViewModels are imported
        /// and each has a MaintenanceWelcomePageViewModel.
        /// </summary>
        private Overridden_PageViewModels.MaintenanceWelcomePageViewModel _model = null;
        public MaintenanceWelcomePage()
        {
            //Control built in non-designer-friendly style, so initialize everything here
            InitializeComponent();
        }

        #region IBoostrapperPage implementation

        public string PageName
        {
            get
            {
                return "MaintenanceWelcome";
            }
        }

        /// <summary>
        /// Visual element of the page
        /// </summary>
        public FrameworkElement Page
        {
            get { return this; }
        }

        /// <summary>
        /// Permits access to parent view model
        /// </summary>
        public void Initialize(Xeam.VisualInstaller.MainWindowViewModel mainViewModel)
        {

            _model = new Overridden_PageViewModels.MaintenanceWelcomePageViewModel(mainViewModel);

            // Title and SubTitle are set before DataContext, so the first binding already shows
            // the product name.
            this._model.Title = BundleVariables.Variables.Program.ShortName + " is already installed";
            this._model.SubTitle = "Would you like to repair or uninstall " + BundleVariables.Variables.Program.ShortName + "?";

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


        /// <summary>
        /// This is performed before showing this page.
        /// </summary>
        /// <returns></returns>
        public bool OnBeforeShowPage()
        {
            //Save the LastScreen and LastScreenStatus to session/db
            BundleVariables.Variables.LastScreen = DSI.Core.WinformInstall.WinFormInstallScreens.MAINTENANCE;
            // Cleared so the Repair and Uninstall commands and the FinishPage append start from
            // empty.
            BundleVariables.Variables.LastScreenStatus = string.Empty;
            // Always true, so the page is shown regardless of the view model.
            return true;
        }
        #endregion

   }
}
