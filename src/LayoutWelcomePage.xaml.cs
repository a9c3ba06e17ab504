using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for LayoutWelcomePage.xaml
    /// </summary>
    [Export(typeof(Xeam.VisualInstaller.IBootstrapperPage))]
    public partial class LayoutWelcomePage : UserControl, Xeam.VisualInstaller.IBootstrapperPage
    {
        /// <summary>
        /// Uses the library view model directly, with no overridden subclass.
        /// </summary>
        private Xeam.VisualInstaller.LayoutWelcomePageViewModel _model = null;
        public LayoutWelcomePage()
        {
            //Control built in non-designer-friendly style, so initialize everything here
            InitializeComponent();
        }
        #region IBoostrapperPage implementation


        public string PageName
        {
            get
            {
                return "LayoutWelcome";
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
        public void Initialize(Xeam.VisualInstaller.MainWindowViewModel mainViewModel)
        {
            _model = new Xeam.VisualInstaller.LayoutWelcomePageViewModel(mainViewModel);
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
        /// Always true. Unlike the other welcome pages it leaves LastScreen and LastScreenStatus
        /// untouched, so earlier values remain.
        /// </summary>
        public bool OnBeforeShowPage()
        {
            return true;
        }

        #endregion
    }
}
