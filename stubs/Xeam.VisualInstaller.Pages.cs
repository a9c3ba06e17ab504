// Plain stand-in for the host framework's page view models (Xeam.VisualInstaller): only the
// members the plug-in calls, each doing the host's plain part. WPF types stay in the property
// store, never in a field.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xeam.Base.MVVM;
using Xeam.VisualInstaller.Status;

namespace Xeam.VisualInstaller
{
    public class InstallWelcomePageViewModel : PageViewModelBase
    {
        public InstallWelcomePageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel) { }

        public ICommand NextCommand => new RelayCommand(param => MainViewModel.Next());
    }

    public class MaintenanceWelcomePageViewModel : PageViewModelBase
    {
        public MaintenanceWelcomePageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel) { }

        public string Title { get { return GetValue(() => Title); } set { SetValue(() => Title, value); } }
        public string SubTitle { get { return GetValue(() => SubTitle); } set { SetValue(() => SubTitle, value); } }

        public ICommand RepairCommand => new RelayCommand(param => MoveOn(InstallationMode.REPAIR));
        public ICommand UninstallCommand => new RelayCommand(param => MoveOn(InstallationMode.UNINSTALL));

        private void MoveOn(InstallationMode mode)
        {
            MainViewModel.InstallationMode = mode;
            MainViewModel.Next();
        }
    }

    public class PathSelectionPageViewModel : PageViewModelBase
    {
        public PathSelectionPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel) { }

        public string InstallDir
        {
            get { return GetValue(() => InstallDir); }
            set { SetValue(() => InstallDir, value); RaisePropertyChanged(nameof(PathValidationError)); }
        }

        public string PathValidationError => string.IsNullOrWhiteSpace(InstallDir)
            ? "Please select an installation destination."
            : "The installation destination that's been selected will work.";

        public ICommand FolderSelectionDialogCommand => new RelayCommand(param =>
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { CheckFileExists = false, FileName = InstallDir ?? string.Empty };
            if (dialog.ShowDialog() == true) InstallDir = dialog.FileName;
        });

        public ICommand CancelCommand => new RelayCommand(param => MainViewModel.Cancel());
    }

    public class ProgressPageViewModel : PageViewModelBase
    {
        public ProgressPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel) { }

        public string PackageMessage { get { return GetValue(() => PackageMessage); } set { SetValue(() => PackageMessage, value); } }

        public ICommand CancelCommand => new RelayCommand(param => MainViewModel.Cancel());
    }

    public class FinishPageViewModel : PageViewModelBase
    {
        public FinishPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel)
        {
            RestartRequiredVisibility = Visibility.Collapsed;
            WarningMessageVisibility = Visibility.Collapsed;
            if (mainViewModel?.Bootstrapper != null)
                mainViewModel.Bootstrapper.ApplyComplete += (sender, e) =>
                    RestartRequiredVisibility = e.Restart == ApplyRestart.RestartRequired ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Until a title is set, tells a completed installation from a cancelled one.</summary>
        public string Title
        {
            get { return GetValue(() => Title) ?? (MainViewModel.Cancelled ? "The process has been cancelled." : "Installation complete"); }
            set { SetValue(() => Title, value); }
        }

        public string Subtitle { get { return GetValue(() => Subtitle); } set { SetValue(() => Subtitle, value); } }
        public string ButtonCloseText { get { return GetValue(() => ButtonCloseText); } set { SetValue(() => ButtonCloseText, value); } }
        public string WarningMessage { get { return GetValue(() => WarningMessage); } set { SetValue(() => WarningMessage, value); } }
        public Visibility RestartRequiredVisibility { get { return GetValue(() => RestartRequiredVisibility); } set { SetValue(() => RestartRequiredVisibility, value); } }
        public Visibility WarningMessageVisibility { get { return GetValue(() => WarningMessageVisibility); } set { SetValue(() => WarningMessageVisibility, value); } }
    }

    public class FinishErrorPageViewModel : PageViewModelBase
    {
        public FinishErrorPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel)
        {
            if (mainViewModel?.Bootstrapper != null)
                mainViewModel.Bootstrapper.Error += (sender, e) => ErrorMessage = e.ErrorMessage;
        }

        public string Title { get { return GetValue(() => Title); } set { SetValue(() => Title, value); } }
        public string ErrorMessage { get { return GetValue(() => ErrorMessage); } set { SetValue(() => ErrorMessage, value); } }
    }

    public class SystemValidationPageViewModel : PageViewModelBase
    {
        public SystemValidationPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel) { }

        /// <summary>How often the system was validated again.</summary>
        public int Validations { get; private set; }

        public ICommand PreviousCommand => new RelayCommand(param => MainViewModel.Previous());

        /// <summary>Validates again: Burn detects the machine's state anew.</summary>
        public ICommand RefreshCommand => new RelayCommand(param =>
        {
            MainViewModel.Bootstrapper.Engine?.Detect();
            Validations++;
        });

        public Engine BootstrapperEngine => MainViewModel.Bootstrapper.Engine;
        public CultureInfo CurrentCulture => CultureInfo.CurrentUICulture;
        public CultureInfo DefaultSystemCulture => CultureInfo.InstalledUICulture;
        public IntPtr Hwnd { get; set; }
        public XmlNode XmlNode { get; set; }
        public ItemsControl ValidationItemsControl { get { return GetValue(() => ValidationItemsControl); } set { SetValue(() => ValidationItemsControl, value); } }
    }

    public class UpdateAvailablePageViewModel : PageViewModelBase
    {
        public UpdateAvailablePageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel)
        {
            if (mainViewModel?.Bootstrapper != null)
                mainViewModel.Bootstrapper.DetectUpdate += (sender, e) =>
                {
                    UpdateInformationName = e.Title;
                    UpdateInformationDescription = e.Summary;
                    UpdateInformationInfo = e.Content;
                };
        }

        public string UpdateInformationName { get { return GetValue(() => UpdateInformationName); } set { SetValue(() => UpdateInformationName, value); } }
        public string UpdateInformationDescription { get { return GetValue(() => UpdateInformationDescription); } set { SetValue(() => UpdateInformationDescription, value); } }
        public string UpdateInformationInfo { get { return GetValue(() => UpdateInformationInfo); } set { SetValue(() => UpdateInformationInfo, value); } }

        /// <summary>The page is shown only when Burn has found an update.</summary>
        public bool OnBeforeShowPage() => UpdateInformationName != null;
    }

    public class LayoutWelcomePageViewModel : PageViewModelBase
    {
        public LayoutWelcomePageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel) { }
    }
}
