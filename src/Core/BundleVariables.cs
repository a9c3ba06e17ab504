using System;
using DSI.Core.WinformInstall;
using Xeam.VisualInstaller;

namespace ZenraRex.Core
{
    /// <summary>
    /// The bundle's values, read once from the Burn engine of the host's view model, and the setup
    /// state that the pages share.
    /// </summary>
    public class BundleVariables
    {
        protected static BundleVariables _instance;

        public static MainWindowViewModel MainWindowViewModel { get; protected set; }

        public static SetupVariables Variables { get; } = new SetupVariables();

        public BundleVariables(MainWindowViewModel mainWindowViewModel)
        {
            var engine = mainWindowViewModel?.Bootstrapper?.Engine;
            if (engine == null)
                return;

            string Read(string name) => engine.StringVariables.Contains(name) ? engine.StringVariables[name] : string.Empty;

            Variables.Program = new ProgramNames { ShortName = Read("ShortName"), LongName = Read("LongName"), DisplayName = Read("DisplayName") };
            Variables.SoftwareMajorVersion = Read("SoftwareMajorVersion");
            Variables.SoftwareBuild = Read("SoftwareBuild");
            Variables.SupportPhone = Read("SupportPhone");
            Variables.InstallDirectory = Read("InstallDirectory");
            Variables.OSVersion = engine.VersionVariables["VersionNT"];
            Variables.DevMode = engine.NumericVariables.Contains("DevMode") && engine.NumericVariables["DevMode"] != 0;
        }
    }

    /// <summary>The program's names as the bundle gives them.</summary>
    public class ProgramNames
    {
        public string ShortName { get; set; } = string.Empty;
        public string LongName { get; set; } = string.Empty;
        /// <summary>The name of the program's running process.</summary>
        public string DisplayName { get; set; } = string.Empty;
    }

    public class SetupVariables
    {
        public ProgramNames Program { get; set; } = new ProgramNames();
        public string SoftwareMajorVersion { get; set; } = string.Empty;
        public string SoftwareBuild { get; set; } = string.Empty;
        public Version OSVersion { get; set; } = Environment.OSVersion.Version;
        public string SupportPhone { get; set; } = string.Empty;
        public string InstallDirectory { get; set; } = string.Empty;
        public bool DevMode { get; set; }

        public WinFormInstallScreens LastScreen { get; set; }
        public string LastScreenStatus { get; set; } = string.Empty;
        public bool AgreedToLicense { get; set; }
    }
}
