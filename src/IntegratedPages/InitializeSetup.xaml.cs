using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xeam.VisualInstaller;
using ZenraRex.Ui.Classes;


namespace ZenraRex.Ui.IntegratedPages
{
    /// <summary>
    /// Interaction logic for InitializeSetup.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class InitializeSetup : UserControl, IBootstrapperPage
    {
        /// <summary>
        /// Stays null until Initialize runs, and the On* methods use it without a check.
        /// </summary>
        private InitializeSetupViewModel _model = null;
        public InitializeSetup()
        {
            //Control built in non-designer-friendly style, so initialize everything here
            InitializeComponent();
        }

        #region IBoostrapperPage implementation
        public String PageName
        {
            get
            {
                return "InitializeSetup";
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
        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new InitializeSetupViewModel(mainViewModel);
            this.DataContext = _model;

            // Registers the host's main window, with our debug window to show in dev mode.
            var mainWindow = (MainWindow)Application.Current.MainWindow;
            // The hard cast above throws if the host's main window is not a MainWindow, so
            // Initialize needs Application.Current.MainWindow already set to one.
            mainWindow.DebugWindow = new DebugWindow();
            // Through the using directive this resolves to ZenraRex.Ui.Classes.BundleVariables,
            // not the Core class that the other pages alias.
            BundleVariables.SetMainWindow(mainWindow);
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
            return this._model.OnBeforeShowPage();
        }
        #endregion

    }
}
