using System;
using DSI.Core.WinformInstall;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;
using ZenraRex.Core.Logging;
using ZenraRex.Ui.IntegratedPages;
using ZenraRex.Ui.Overridden_PageViewModels;
using static ZenraRex.Core.BundleVariables;
using InstallationMode = Xeam.VisualInstaller.Status.InstallationMode;

namespace ZenraRex.Ui.Tests
{
    /// <summary>One test a job of the plug-in, through the view models its pages create.</summary>
    public class JobTests
    {
        public JobTests()
        {
            TestHost.Start();
        }

        [Fact]
        public void StartUp_RegistersTheHostOnce_LogsBurnEvents_AndSkipsItsPage()
        {
            using (var log = new LogCapture())
            {
                var model = new InitializeSetupViewModel(TestHost.NewHost());
                Assert.Same(TestHost.Main, MainWindowViewModel);

                TestHost.Burn(TestHost.Main).OnExecuteBegin(3);
                Assert.True(log.Has("Execute Begin: Package Count [3]"));

                Assert.False(model.OnBeforeShowPage());
                Assert.True(log.Has("Installation Mode [INSTALL]"));
                Assert.True(model.OnSilentMode());
                Assert.True(model.OnPassiveMode());
            }
        }

        [Fact]
        public void Welcome_NamesTheProgram_AndBeginsTheInstallRecord()
        {
            var model = new WelcomePageViewModel(TestHost.NewHost());
            Assert.Equal("Congratulations!", model.Title);
            Assert.Contains("the Rex installer", model.CustomLabelText);
            Assert.Equal("Cancel", model.ButtonCancelText);
            Assert.Equal("Back", model.ButtonPreviousText);

            Variables.LastScreenStatus = "earlier";
            using (var log = new LogCapture())
            {
                Assert.True(model.OnBeforeShowPage());
                Assert.Equal(WinFormInstallScreens.WELCOME, Variables.LastScreen);
                Assert.Equal("", Variables.LastScreenStatus);
                Assert.True(log.Has("Progress Window Show"));
                Assert.True(log.Has("Status [INSTALLING] Program [Rex]"));
            }
        }

        [Fact]
        public void Licence_NextRunsTheHostsNext_ThenRecordsTheAgreement()
        {
            var host = TestHost.NewHost();
            var model = new InstallWelcomePageViewModel(host);
            Variables.AgreedToLicense = false;
            using (var log = new LogCapture())
            {
                Assert.True(model.OnBeforeShowPage());
                Assert.True(log.Has("License Agreement Show"));
            }

            model.NextCommand.Execute(null);
            Assert.Equal(1, host.PageIndex);
            Assert.True(Variables.AgreedToLicense);
        }

        [Fact]
        public void Maintenance_RepairAndUninstall_RecordTheChoice_AndRunTheHosts()
        {
            var host = TestHost.NewHost();
            var model = new MaintenanceWelcomePageViewModel(host);
            using (var log = new LogCapture())
            {
                model.RepairCommand.Execute(null);
                Assert.Equal("Repair", Variables.LastScreenStatus);
                Assert.True(log.Has("Status [REPAIR]"));
                Assert.Equal(InstallationMode.REPAIR, host.InstallationMode);

                model.UninstallCommand.Execute(null);
                Assert.Equal("Uninstall", Variables.LastScreenStatus);
                Assert.True(log.Has("Status [UNINSTALL]"));
                Assert.Equal(InstallationMode.UNINSTALL, host.InstallationMode);
                Assert.Equal(2, host.PageIndex);
            }

            // While the program runs, both are refused before any begin record; the message box
            // itself needs WPF, which the tests do not have.
            var names = Variables.Program;
            Variables.Program = new ZenraRex.Core.ProgramNames { ShortName = "Rex", DisplayName = System.Diagnostics.Process.GetCurrentProcess().ProcessName };
            using (var log = new LogCapture())
            {
                Record.Exception(() => model.RepairCommand.Execute(null));
                Record.Exception(() => model.UninstallCommand.Execute(null));
                Assert.False(log.Has("Status ["));
                Assert.Equal(2, host.PageIndex);
            }
            Variables.Program = names;
        }

        [Fact]
        public void InstallFolder_NamesTheProgram_AndCancelsThroughTheHost()
        {
            var host = TestHost.NewHost();
            var model = new PathSelectionPageViewModel(host) { InstallDir = "/opt/rex" };
            Assert.Equal("Rex can be installed to the selected destination.", model.PathValidationError);

            model.CancelCommand.Execute(null);
            Assert.True(host.Cancelled);
        }

        [Fact]
        public void SystemValidation_LogsItsShow_RefreshesAndGoesBackThroughTheHost()
        {
            var host = TestHost.NewHost();
            host.PageIndex = 3;
            var model = new SystemValidationPageViewModel(host);
            using (var log = new LogCapture())
            {
                Assert.True(model.OnBeforeShowPage());
                Assert.True(log.Has("System Validation Show"));
            }

            model.RefreshCommand.Execute(null);
            Assert.Equal(1, ((Xeam.VisualInstaller.SystemValidationPageViewModel)model).Validations);
            model.PreviousCommand.Execute(null);
            Assert.Equal(2, host.PageIndex);
        }

        [Fact]
        public void Progress_LogsEachPackageMessage_AndEndsTheRecordOnCancel()
        {
            var host = TestHost.NewHost();
            var model = new ProgressPageViewModel(host);
            using (var log = new LogCapture())
            {
                model.PackageMessage = "Installing SQL Server";
                Assert.Equal("Installing SQL Server", model.PackageMessage);
                Assert.Equal("Installing SQL Server", Variables.LastScreenStatus);
                Assert.Contains("Installing SQL Server", log.Lines);

                model.CancelCommand.Execute(null);
                Assert.True(log.Has("Status [CANCELLED_BY_USER]"));
                Assert.True(host.Cancelled);
            }
        }

        [Fact]
        public void FinishWithError_ShowsSupport_AndEndsTheRecordWithTheHostsError()
        {
            var host = TestHost.NewHost();
            var model = new FinishErrorPageViewModel(host);
            Assert.Equal("Installation Failed", model.Title);
            Assert.Equal("An unexpected error occurred while installing Rex.  Please contact our Customer Support team at 555-0100 for assistance.", model.ErrorMessage);

            SetupLog.LogBeginInstallAsync(WinFormInstallStatus.INSTALLING, Variables.Program, "1", "2", "10.0");
            TestHost.Burn(host).OnError(ErrorType.WindowsInstaller, "SqlPackage", 1603, "Fatal error during installation.", 0, 0, new string[0], 0);
            Variables.LastScreenStatus = "";
            using (var log = new LogCapture())
            {
                Assert.True(model.OnBeforeShowPage());
                Assert.Equal("Fatal error during installation.", Variables.LastScreenStatus);
                Assert.True(log.Has("Status [ERROR_STATUS] Reason [Fatal error during installation.]"));
            }
        }

        [Fact]
        public void UpdateAvailable_NamesTheProgram_AndShowsOnlyOnceBurnFoundAnUpdate()
        {
            var host = TestHost.NewHost();
            var model = new UpdateAvailablePageViewModel(host);
            Assert.Equal("A newer version of the Rex setup file is available.  Click 'Next' to download and launch the latest version of the Zenra Rex Setup file.", model.SubTitle);
            Assert.Equal("Download the latest version of the Rex setup file.", model.UpdateCheckBoxText);

            using (var log = new LogCapture())
            {
                Assert.False(model.OnBeforeShowPage());
                TestHost.Burn(host).OnDetectUpdate("update.exe", 1024, 0, "Rex 2.0", "A new release", "text", "Release notes", 0);
                Assert.True(model.OnBeforeShowPage());
                Assert.True(log.Has("Update Window Show"));
            }
        }
    }
}
