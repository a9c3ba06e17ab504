// Small working replacement for the outside library DSI.Core: only the members the plug-in calls.
using System.Diagnostics;

namespace DSI.Core.WinformInstall
{
    /// <summary>The status an install record is opened or closed with.</summary>
    public enum WinFormInstallStatus
    {
        INSTALLING,
        INSTALLING_AFTER_RESTART,
        REPAIR,
        UNINSTALL,
        SUCCESSFUL,
        SUCCESSFUL_WITH_WARNING,
        REBOOT_REQUIRED,
        CANCELLED_BY_USER,
        ERROR_STATUS
    }

    /// <summary>The setup screen last shown to the user.</summary>
    public enum WinFormInstallScreens
    {
        WELCOME,
        LICENSE_AGREEMENT,
        MAINTENANCE,
        PATH_SELECTION,
        INSTALL_PROGRESS,
        UPDATE_BOOTSTRAPPER
    }
}

namespace DSI.Core.UI.Win
{
    public static class Common
    {
        /// <summary>True when a process of this name (without ".exe") runs on the machine.</summary>
        public static bool ProcessIsRunning(string name)
        {
            return Process.GetProcessesByName(name).Length > 0;
        }
    }
}
