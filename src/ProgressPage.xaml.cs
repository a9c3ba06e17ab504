/*
 * Hosts the install progress screen as a page exported to composition as IBootstrapperPage, bound
 * to an overridden progress view model that Initialize creates. Every hook after Initialize
 * delegates to that model, so it must exist first.
 */
using static ZenraRex.Core.BundleVariables;
using ZenraRex.Ui.Overridden_PageViewModels;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using DSI.Core.WinformInstall;
using Xeam;
using Xeam.VisualInstaller;
using Xeam.VisualInstaller.Status;

namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for ProgressPage.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class ProgressPage : UserControl, IBootstrapperPage
    {
        ZenraRex.Ui.Overridden_PageViewModels.ProgressPageViewModel _model;

        public ProgressPage()
        {
            InitializeComponent();
        }

        public string PageName
        {
            get { return "Progress"; }
        }

        public FrameworkElement Page
        {
            get { return this; }
        }

        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new ZenraRex.Ui.Overridden_PageViewModels.ProgressPageViewModel(mainViewModel);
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
            Variables.LastScreen = WinFormInstallScreens.INSTALL_PROGRESS;
            // Takes the package message as it stands when the page is about to show, and later
            // message changes do not update this status. The screen is recorded before the model's
            // own show check runs.
            Variables.LastScreenStatus = _model.PackageMessage;

            return _model.OnBeforeShowPage();
        }
    }
}
