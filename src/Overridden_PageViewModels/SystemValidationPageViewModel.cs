/*
 * Extends the installer's system validation view model. The previous command passes straight
 * through, the refresh command logs any exception instead of letting it escape, and a show hook
 * logs that the page appeared. It also republishes six base members as composition exports under
 * Xeam contract names, so parts composed against this instance can import the engine, cultures,
 * window handle, model and configuration node. Each export getter returns the base value
 * unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using static ZenraRex.Core.BundleVariables;
using ZenraRex.Core.Logging;
using ZenraRex.Ui.Classes;
using Xeam;
using Xeam.Base.MVVM;
using Xeam.VisualInstaller;
using Xeam.VisualInstaller.Status;
using Model = Xeam.VisualInstaller.Model;

namespace ZenraRex.Ui.Overridden_PageViewModels
{
    internal class SystemValidationPageViewModel : Xeam.VisualInstaller.SystemValidationPageViewModel
    {
        public SystemValidationPageViewModel(MainWindowViewModel mainViewModel) : base(mainViewModel)
        {
        }

        /// <summary>
        /// Hidden with new and rebuilt on every read; a caller using a base-typed reference gets
        /// the base command instead.
        /// </summary>
        public new ICommand PreviousCommand
        {
            get { return new PreviousCommandLogic().Command(this, base.PreviousCommand); }
        }

        public new ICommand RefreshCommand
        {
            get { return new RefreshCommandLogic().Command(this, base.RefreshCommand); }
        }

        /// <summary>
        /// Composition reads this getter when it fills an import of this contract name, so the
        /// importer gets the base value as it is at that time.
        /// </summary>
        [Export("Xeam.Engine")]
        public new Engine BootstrapperEngine
        {
            get { return base.BootstrapperEngine; }
        }

        [Export("Xeam.Culture")]
        public new CultureInfo CurrentCulture
        {
            get { return base.CurrentCulture; }
        }

        [Export("Xeam.DefaultSystemCulture")]
        public new CultureInfo DefaultSystemCulture
        {
            get { return base.DefaultSystemCulture; }
        }

        [Export("Xeam.MainWindowHandle")]
        public new IntPtr Hwnd
        {
            get { return base.Hwnd; }
        }

        [Export("Xeam.Model")]
        public new Model Model
        {
            get { return base.Model; }
        }

        [Export("Xeam.ConfigurationXmlNode")]
        public new System.Xml.XmlNode XmlNode
        {
            get { return base.XmlNode; }
        }

        /// <summary>
        /// The as cast yields null when ValidationItemsControl is not a ListBox, so callers must
        /// check for null.
        /// </summary>
        protected ListBox ValidationItems
        {
            get { return ValidationItemsControl as ListBox; }
        }

        /// <summary>
        /// Logs that the page is showing and returns true even when that logging throws; the catch
        /// uses the same logger, so an exception raised inside the catch still propagates.
        /// </summary>
        public bool OnBeforeShowPage()
        {
            try
            {
                SetupLog.ReportProgress("System Validation Show", LogLevel.Standard);
            }
            catch (Exception ex)
            {
                SetupLog.ReportProgress("Exception Thrown Showing Progress Show", LogLevel.Standard);
                SetupLog.ReportProgress("Exception Message: " + ex.Message, LogLevel.Standard);
                SetupLog.ReportProgress("Exception Stack Trace: " + ex.StackTrace, LogLevel.Standard);
            }
            
            return true;
        }

        class PreviousCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                // Forwards unchanged, so this command keeps base behaviour while going through the
                // common wrapper.
                baseCommand.Execute(null);
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }

        class RefreshCommandLogic : OverriddenCommandLogic
        {
            protected override void Execute<T>(T parentClass, ICommand baseCommand)
            {
                // A failure during refresh is logged with its stack trace and then swallowed, so
                // the caller sees the command return normally.
                try
                {
                    baseCommand.Execute(null);
                }
                catch (Exception ex)
                {
                    SetupLog.ReportProgress("Refresh Clicked Exception: " + ex.Message + " Stack Trace: [" + ex.StackTrace + "]", LogLevel.Standard);
                }
            }

            protected override bool CanExecute<T>(T parentClass, ICommand baseCommand)
            {
                return baseCommand.CanExecute(null);
            }
        }
    }
}
