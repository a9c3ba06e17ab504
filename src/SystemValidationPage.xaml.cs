using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for SystemValidationPage.xaml
    /// </summary>
    [Export(typeof(IBootstrapperPage))]
    public partial class SystemValidationPage : UserControl, IBootstrapperPage
    {
        Overridden_PageViewModels.SystemValidationPageViewModel _model;

        public SystemValidationPage()
        {
            InitializeComponent();
        }

        public string PageName
        {
            get { return "SystemValidation"; }
        }

        public FrameworkElement Page
        {
            get { return this; }
        }

        public void Initialize(MainWindowViewModel mainViewModel)
        {
            _model = new Overridden_PageViewModels.SystemValidationPageViewModel(mainViewModel);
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
}
