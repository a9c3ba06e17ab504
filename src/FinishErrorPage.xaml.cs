/*
 * Page exported through MEF as an IBootstrapperPage under the name FinishError. Initialize creates
 * the overridden error view model and makes it the data context; the silent, passive and
 * before-show hooks all forward to that model, so Initialize must run before them.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using ZenraRex.Ui.Overridden_PageViewModels;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui
{

    /// <summary>
    /// Interaction logic for FinishErrorPage.xaml
    /// </summary>
    [Export(typeof (IBootstrapperPage))]
    public partial class FinishErrorPage : UserControl, IBootstrapperPage
    {
        private Overridden_PageViewModels.FinishErrorPageViewModel _model;

        public FinishErrorPage()
        {
            InitializeComponent();
        }

        public string PageName
        {
            get { return "FinishError"; }
        }

        public FrameworkElement Page
        {
            get { return this; }
        }

        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new Overridden_PageViewModels.FinishErrorPageViewModel(mainViewModel);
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

        /// <summary>
        /// Because _model is typed as the overridden class, this calls its OnBeforeShowPage, which
        /// sends the error end record.
        /// </summary>
        public bool OnBeforeShowPage()
        {
            return _model.OnBeforeShowPage();
        }
    }
}
