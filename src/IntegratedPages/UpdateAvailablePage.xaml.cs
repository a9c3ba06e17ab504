/*
 * Hosts the update-available screen as a page exported to composition as IBootstrapperPage, bound
 * to an overridden view model that Initialize creates. Initialize must run before the mode and
 * show hooks, because each of them uses that model. Before the page shows, it records the screen
 * and a status text in the shared Variables and then lets the model decide.
 */
using static ZenraRex.Core.BundleVariables;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using DSI.Core.WinformInstall;
using Xeam;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui.IntegratedPages
{
    /// <summary>
    /// Interaction logic for UpdateAvailablePage.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class UpdateAvailablePage : UserControl, IBootstrapperPage
    {
        ZenraRex.Ui.Overridden_PageViewModels.UpdateAvailablePageViewModel _model;

        public string PageName
        {
            get { return "UpdateAvailable"; }
        }

        public FrameworkElement Page
        {
            get { return this; }
        }

        public UpdateAvailablePage()
        {
            InitializeComponent();
        }

        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new ZenraRex.Ui.Overridden_PageViewModels.UpdateAvailablePageViewModel(mainViewModel);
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
            Variables.LastScreen = WinFormInstallScreens.UPDATE_BOOTSTRAPPER;
            // Joins name, description and info with a blank line between each; for name "A",
            // description "B" and info "C" the status reads A, a blank line, B, a blank line, C.
            Variables.LastScreenStatus = _model.UpdateInformationName + Environment.NewLine + Environment.NewLine + _model.UpdateInformationDescription + Environment.NewLine + Environment.NewLine + _model.UpdateInformationInfo;

            return _model.OnBeforeShowPage();
        }
    }
}
