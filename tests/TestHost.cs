using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xeam.VisualInstaller;
using Xunit;
using ZenraRex.Core;
using ZenraRex.Core.Logging;
using ZenraRex.Ui.IntegratedPages;

// The plug-in keeps its state in statics, as the host runs it once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenraRex.Ui.Tests
{
    /// <summary>The host's part: one view model, registered through the plug-in's start page.</summary>
    internal static class TestHost
    {
        public static MainWindowViewModel Main { get; private set; }

        /// <summary>Registers the host once, as the host starts the plug-in, with the bundle's names.</summary>
        public static void Start()
        {
            if (Main != null)
                return;
            Main = new MainWindowViewModel(new Bootstrapper());
            new InitializeSetupViewModel(Main);
            BundleVariables.Variables.Program = new ProgramNames { ShortName = "Rex", LongName = "Zenra Rex", DisplayName = "zenrarex-not-running" };
            BundleVariables.Variables.SupportPhone = "555-0100";
        }

        /// <summary>A further host view model, for a page's own navigation.</summary>
        public static MainWindowViewModel NewHost() => new MainWindowViewModel(new Bootstrapper());

        public static IBootstrapperApplication Burn(MainWindowViewModel host) => host.Bootstrapper;

        private class Bootstrapper : BootstrapperApplication
        {
            protected override void Run()
            {
            }
        }
    }

    /// <summary>The lines written to the setup log while it is open.</summary>
    internal sealed class LogCapture : IDisposable
    {
        public readonly List<string> Lines = new List<string>();

        public LogCapture()
        {
            SetupLog.ReportProgressEvent += OnLine;
        }

        public bool Has(string part) => Lines.Any(line => line.Contains(part));

        public void Dispose() => SetupLog.ReportProgressEvent -= OnLine;

        private void OnLine(object sender, string message) => Lines.Add(message);
    }
}
