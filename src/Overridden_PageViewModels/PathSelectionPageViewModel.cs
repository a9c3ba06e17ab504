/*
 * Extends the installer's path selection view model by hiding three base members behind wrappers.
 * The folder command replaces the base dialog with a local folder picker and stores the choice.
 * The validation message rewrites one stock sentence with the product name, and cancel closes the
 * window outright during uninstall. Each wrapper hands this view model and the base command to a
 * nested command logic class, whose CanExecute just asks the base command.
 */
using System;
using System.Windows.Input;
using static ZenraRex.Core.BundleVariables;
using ZenraRex.Ui.Classes;
using ZenraRex.Core.Logging;
using Xeam;
using Xeam.Base.MVVM;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui.Overridden_PageViewModels
{
    internal class PathSelectionPageViewModel : Xeam.VisualInstaller.PathSelectionPageViewModel
    {
        public PathSelectionPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel)
        {
        }

        /// <summary>
        /// Because the member is hidden with new, a caller holding a base-typed reference still
        /// gets the base command; a new wrapper is built on every read.
        /// </summary>
        public new ICommand FolderSelectionDialogCommand
        {
            get
            {
                return new FolderSelectionDialogCommandLogic().Command(this, base.FolderSelectionDialogCommand);
            }
        }

        public new string PathValidationError
        {
            get
            {
                // Only that exact sentence changes: with a short name of X it becomes "X can be
                // installed to the selected destination.", and any other message passes through
                // unchanged.
                return base.PathValidationError.Replace("The installation destination that's been selected will work.", Variables.Program.ShortName + " can be installed to the selected destination.");
            }
        }

        public new ICommand CancelCommand
        {
            get { return new CancelCommandLogic().Command(this, base.CancelCommand); }
        }

        class FolderSelectionDialogCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                PathSelectionPageViewModel pageViewModel = (dynamic)parentClass;
                string installLocationResult = Common.SelectFolderForSaving(Variables.Program.ShortName);

                // A null, empty or whitespace result leaves InstallDir as it was, but the status
                // below is still updated.
                if (!string.IsNullOrWhiteSpace(installLocationResult))
                {
                    pageViewModel.InstallDir = installLocationResult;
                }

                Variables.LastScreenStatus = pageViewModel.InstallDir;
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }

        class CancelCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                // During uninstall the base cancel command is bypassed and the main window is
                // closed directly.
                if (parentClass.InstallationMode == Xeam.VisualInstaller.Status.InstallationMode.UNINSTALL)
                {
                    BundleVariables.CloseMainWindow();
                }
                else
                {
                    baseCommand.Execute(null);
                }
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }
    }
}
