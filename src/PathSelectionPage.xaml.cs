/*
 * Hosts the installation path screen as a page exported to composition as IBootstrapperPage, bound
 * to the overridden path selection view model that Initialize creates. The mode hooks forward to
 * that model, so Initialize must run first.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using static ZenraRex.Core.BundleVariables;
using ZenraRex.Ui.Overridden_PageViewModels;
using DSI.Core.WinformInstall;
using Xeam.Base;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for PathSelectionPage.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class PathSelectionPage : UserControl, IBootstrapperPage
    {
        ZenraRex.Ui.Overridden_PageViewModels.PathSelectionPageViewModel _model;

        public PathSelectionPage()
        {
            InitializeComponent();
        }

        public string PageName
        {
            get { return "PathSelection"; }
        }

        public FrameworkElement Page
        {
            get { return this; }
        }


        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new Overridden_PageViewModels.PathSelectionPageViewModel(mainViewModel);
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
            // Records the screen with the current install directory as its status and returns true
            // without consulting the model; the folder command later overwrites the status with
            // whatever directory is then chosen.
            Variables.LastScreen = WinFormInstallScreens.PATH_SELECTION;
            Variables.LastScreenStatus = Variables.InstallDirectory;

            return true;
        }
    }
}
