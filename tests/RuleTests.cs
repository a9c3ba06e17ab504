/*
 * Checks the setup plug-in's install logging and page rules by driving page view models and the
 * static SetupLog, and reading its lines through LogCapture. All facts share static state: the
 * constructor registers the host once, and Variables and the install GUID carry over from one fact
 * to the next, so parallel runs are off. A fact sees only the lines written while its LogCapture
 * is open.
 */
using System;
using System.Reflection;
using DSI.Core.WinformInstall;
using Xunit;
using ZenraRex.Core.Logging;
using ZenraRex.Ui.Overridden_PageViewModels;
using static ZenraRex.Core.BundleVariables;

namespace ZenraRex.Ui.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests
    {
        public RuleTests()
        {
            // Start returns early after its first call, so every fact shares one host and the
            // program short name "Rex" that the expected log lines contain.
            TestHost.Start();
        }

        [Fact]
        public void SetupLog_BeginOpensANewRecord_EndClosesItAndIsFlagged()
        {
            using (var log = new LogCapture())
            {
                // Each begin record must mint a non-empty GUID and clear the end flag, and it logs
                // status, program short name, version, build and OS in that order.
                SetupLog.LogBeginInstallAsync(WinFormInstallStatus.INSTALLING, Variables.Program, "7", "1234", "10.0");
                var first = SetupLog.GetInstallGuid();
                Assert.NotEqual(Guid.Empty, first);
                Assert.False(SetupLog.LoggedEndWinFormInstall);
                Assert.True(log.Has("Begin Install [" + first + "] Status [INSTALLING] Program [Rex] Version [7] Build [1234] OS [10.0]"));

                // The end record reads the last screen, its status and license agreement from
                // Variables, so they are set before LogEndInstallAsync.
                Variables.LastScreen = WinFormInstallScreens.PATH_SELECTION;
                Variables.LastScreenStatus = "/opt/rex";
                Variables.AgreedToLicense = true;
                SetupLog.LogEndInstallAsync(WinFormInstallStatus.SUCCESSFUL_WITH_WARNING, "low disk");
                Assert.True(SetupLog.LoggedEndWinFormInstall);
                Assert.True(log.Has("End Install [" + first + "] Status [SUCCESSFUL_WITH_WARNING] Reason [low disk] Last Screen [PATH_SELECTION] Last Screen Status [/opt/rex] Agreed To License [True]"));

                // A second begin, here a repair, must replace the GUID and reopen the record.
                SetupLog.LogBeginInstallAsync(WinFormInstallStatus.REPAIR, Variables.Program, "7", "1234", "10.0");
                Assert.NotEqual(first, SetupLog.GetInstallGuid());
                Assert.False(SetupLog.LoggedEndWinFormInstall);
            }
        }

        [Fact]
        public void FinishError_SendsNoSecondEndRecord()
        {
            var model = new FinishErrorPageViewModel(TestHost.NewHost());
            // The record is closed before capture starts, so only what OnBeforeShowPage writes is
            // checked, and it must write no further end record.
            SetupLog.LogBeginInstallAsync(WinFormInstallStatus.INSTALLING, Variables.Program, "7", "1234", "10.0");
            SetupLog.LogEndInstallAsync(WinFormInstallStatus.CANCELLED_BY_USER);
            using (var log = new LogCapture())
            {
                Assert.True(model.OnBeforeShowPage());
                Assert.False(log.Has("End Install"));
            }
        }

        [Fact]
        public void Progress_BeginsARecordOnlyWhenNoneIsOpen()
        {
            // Reflection resets the private static GUID to empty, because earlier facts leave a
            // record open.
            typeof(SetupLog).GetField("_installGuid", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Guid.Empty);
            var model = new ProgressPageViewModel(TestHost.NewHost());
            using (var log = new LogCapture())
            {
                Assert.True(model.OnBeforeShowPage());
                var opened = SetupLog.GetInstallGuid();
                Assert.True(log.Has("Begin Install [" + opened + "] Status [INSTALLING_AFTER_RESTART]"));

                // Clearing the lines isolates the second call, which finds a record open and must
                // keep its GUID and log no begin.
                log.Lines.Clear();
                Assert.True(model.OnBeforeShowPage());
                Assert.Equal(opened, SetupLog.GetInstallGuid());
                Assert.False(log.Has("Begin Install"));
            }
        }

        [Fact]
        public void InstallFolder_PassesAnyOtherValidationMessageUnchanged()
        {
            // A single space is rejected, and the validator's own message must come through
            // unchanged.
            var model = new PathSelectionPageViewModel(TestHost.NewHost()) { InstallDir = " " };
            Assert.Equal("Please select an installation destination.", model.PathValidationError);
        }

        [Fact]
        public void FailingHostCommands_AreLogged_NotThrown()
        {
            Variables.AgreedToLicense = false;
            using (var log = new LogCapture())
            {
                // A null host makes the command fail, and the welcome page must not mark the
                // license as agreed.
                new InstallWelcomePageViewModel(null).NextCommand.Execute(null);
                Assert.False(Variables.AgreedToLicense);

                new SystemValidationPageViewModel(null).RefreshCommand.Execute(null);
                // Exactly one line is expected per failing command, and both share the same
                // prefix.
                Assert.Equal(2, log.Lines.Count);
                Assert.All(log.Lines, line => Assert.StartsWith("Refresh Clicked Exception: ", line));
            }
        }
    }
}
