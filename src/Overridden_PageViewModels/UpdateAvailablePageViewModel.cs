/*
 * Update page view model that hides the Previous button, words the subtitle and check box text
 * with the program's short and long names, and logs a line before deferring to the base
 * before-show check.
 */
using System.Windows;
using Xeam.VisualInstaller;
using ZenraRex.Core.Logging;
using MainWindowViewModel = Xeam.VisualInstaller.MainWindowViewModel;

namespace ZenraRex.Ui.Overridden_PageViewModels
{
    internal class UpdateAvailablePageViewModel : Xeam.VisualInstaller.UpdateAvailablePageViewModel
    {
        public UpdateAvailablePageViewModel(MainWindowViewModel mainViewModel)
            : base(mainViewModel)
        {
        }

        public UpdateAvailablePageViewModel() : this(null)
        {
        }

        public new Visibility PreviousButtonVisibility => Visibility.Hidden;

        public new string SubTitle
            =>
            "A newer version of the " + Core.BundleVariables.Variables.Program.ShortName +
            " setup file is available.  Click 'Next' to download and launch the latest version of the " +
            Core.BundleVariables.Variables.Program.LongName + " Setup file.";

        public new string UpdateCheckBoxText
            =>
            "Download the latest version of the " + Core.BundleVariables.Variables.Program.ShortName + " setup file.";

        /// <summary>
        /// Declared with new, so the log line is written only when called through this type; the
        /// result is the base method's.
        /// </summary>
        public new bool OnBeforeShowPage()
        {
            SetupLog.ReportProgress("Update Window Show");

            return base.OnBeforeShowPage();
        }
    }
}
