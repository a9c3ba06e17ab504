using System.ComponentModel.Composition;
using Microsoft.Win32;
using Xeam.Base.UI;
using Xeam.Base.UI.Theming.ThemeEngines;
using Xeam.VisualInstaller;

namespace ZenraRex.Ui.Classes
{
    internal static class Common
    {
        /// <summary>
        ///     Opens an OpenFileDialog where users can select the path to save a file for
        /// </summary>
        /// <param name="folderName">The initial file name to display in the OpenFileDialog</param>
        /// <returns>string or empty string</returns>
        public static string SelectFolderForSaving(string folderName)
        {
            // File-existence checks are off, so the user can type a name that does not exist yet.
            // The folder must still exist.
            var open = new OpenFileDialog
            {
                ValidateNames = false,
                CheckFileExists = false,
                CheckPathExists = true,
                Multiselect = false,
                FileName = folderName ?? string.Empty
            };

            // A cancelled or closed dialog yields string.Empty, never null.
            return open.ShowDialog() == true ? open.FileName : string.Empty;
        }

        public static void ShowThemedMessageBox(string message)
        {
            // Uses the plain message box until both the shared view model and the main window are
            // known.
            if (ZenraRex.Core.BundleVariables.MainWindowViewModel != null &&
                BundleVariables.MainWindow != null)
                Xeam.Base.UI.MessageBox.Show(message, ZenraRex.Core.BundleVariables.MainWindowViewModel.Theme,
                    BundleVariables.MainWindow.ThemeBase, BundleVariables.MainWindow.AccentColor,
                    BundleVariables.MainWindow.AccentContrastColor);
            else
                Xeam.Base.UI.MessageBox.Show(message);
        }
    }
}
