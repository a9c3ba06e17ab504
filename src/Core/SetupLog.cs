using System;
using System.Threading.Tasks;
using DSI.Core.WinformInstall;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace ZenraRex.Core.Logging
{
    /// <summary>
    /// The setup log: each line goes to the Burn engine's log when there is one, and to the
    /// listeners of ReportProgressEvent. The install records are written to it as well.
    /// </summary>
    public static class SetupLog
    {
        private static Guid _installGuid = Guid.Empty;

        public static event EventHandler<string> ReportProgressEvent;

        /// <summary>True once an end record was sent for the current install record.</summary>
        public static bool LoggedEndWinFormInstall { get; private set; }

        /// <summary>The GUID of the open install record, Guid.Empty before any.</summary>
        public static Guid GetInstallGuid()
        {
            return _installGuid;
        }

        public static void ReportProgress(string message)
        {
            ReportProgress(message, LogLevel.Standard);
        }

        public static void ReportProgress(string message, LogLevel level)
        {
            BundleVariables.MainWindowViewModel?.Bootstrapper?.Engine?.Log(level, message);
            ReportProgressEvent?.Invoke(null, message);
        }

        public static Task LogBeginInstallAsync(WinFormInstallStatus status, ProgramNames program, string majorVersion, string build, string osVersion)
        {
            _installGuid = Guid.NewGuid();
            LoggedEndWinFormInstall = false;
            ReportProgress("Begin Install [" + _installGuid + "] Status [" + status + "] Program [" + program.ShortName +
                           "] Version [" + majorVersion + "] Build [" + build + "] OS [" + osVersion + "]");
            return Task.CompletedTask;
        }

        public static Task LogEndInstallAsync(WinFormInstallStatus status, string reason = "")
        {
            var variables = BundleVariables.Variables;
            ReportProgress("End Install [" + _installGuid + "] Status [" + status + "] Reason [" + reason +
                           "] Last Screen [" + variables.LastScreen + "] Last Screen Status [" + variables.LastScreenStatus +
                           "] Agreed To License [" + variables.AgreedToLicense + "]");
            LoggedEndWinFormInstall = true;
            return Task.CompletedTask;
        }

        public static void BootstrapperErrorEventHandler(object sender, ErrorEventArgs e)
        {
            ReportProgress("Bootstrapper Error: Package [" + e.PackageId + "] Code [" + e.ErrorCode + "] Message [" + e.ErrorMessage + "]", LogLevel.Error);
        }

        public static void BootstrapperExecuteBeginEventHandler(object sender, ExecuteBeginEventArgs e)
        {
            ReportProgress("Bootstrapper Execute Begin: Package Count [" + e.PackageCount + "]");
        }

        public static void BootstrapperExecuteCompleteEventHandler(object sender, ExecuteCompleteEventArgs e)
        {
            ReportProgress("Bootstrapper Execute Complete: Status [" + e.Status + "]");
        }

        public static void BootstrapperExecutePackageBeginEventHandler(object sender, ExecutePackageBeginEventArgs e)
        {
            ReportProgress("Bootstrapper Execute Package Begin: Package [" + e.PackageId + "] Should Execute [" + e.ShouldExecute + "]");
        }

        public static void BootstrapperExecutePackageCompleteEventHandler(object sender, ExecutePackageCompleteEventArgs e)
        {
            ReportProgress("Bootstrapper Execute Package Complete: Package [" + e.PackageId + "] Status [" + e.Status + "] Restart [" + e.Restart + "]");
        }

        public static void BootstrapperCacheVerifyBeginEventHandler(object sender, CacheVerifyBeginEventArgs e)
        {
            ReportProgress("Bootstrapper Cache Verify Begin: Package [" + e.PackageId + "] Payload [" + e.PayloadId + "]");
        }

        public static void BootstrapperCacheVerifyCompleteEventHandler(object sender, CacheVerifyCompleteEventArgs e)
        {
            ReportProgress("Bootstrapper Cache Verify Complete: Package [" + e.PackageId + "] Payload [" + e.PayloadId + "] Status [" + e.Status + "]");
        }

        public static void BootstrapperCacheAcquireBeginEventHandler(object sender, CacheAcquireBeginEventArgs e)
        {
            ReportProgress("Bootstrapper Cache Acquire Begin: Package Or Container [" + e.PackageOrContainerId + "] Payload [" + e.PayloadId +
                           "] Operation [" + e.Operation + "] Source [" + e.Source + "]");
        }

        public static void BootstrapperCacheAcquireCompleteEventHandler(object sender, CacheAcquireCompleteEventArgs e)
        {
            ReportProgress("Bootstrapper Cache Acquire Complete: Package Or Container [" + e.PackageOrContainerId + "] Payload [" + e.PayloadId + "] Status [" + e.Status + "]");
        }

        public static void BootstrapperShutdownEventHandler(object sender, ShutdownEventArgs e)
        {
            ReportProgress("Bootstrapper Shutdown");
        }
    }
}
