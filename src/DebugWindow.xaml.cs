/*
 * Developer window that mirrors every SetupLog progress message into a text box and offers buttons
 * that send begin, success and error install records by hand. The constructor subscribes to
 * SetupLog's progress event; each message is marshalled onto the text box's dispatcher and
 * appended on its own line. The button handlers catch exceptions and report them through SetupLog,
 * so they also appear in this window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DSI.Core.WinformInstall;
using ZenraRex.Core;
using ZenraRex.Core.Logging;

namespace ZenraRex.Ui
{
    /// <summary>
    /// Interaction logic for DebugWindow.xaml
    /// </summary>
    public partial class DebugWindow : Window
    {
        /// <summary>
        /// Delegate type for Dispatcher.Invoke, which needs a concrete delegate to call
        /// UpdateStatus with one string.
        /// </summary>
        public delegate void UpdateTextCallBack(string status);

        public DebugWindow()
        {
            InitializeComponent();

            SetupLog.ReportProgressEvent += ReportProgressEventHandler;
        }
        
        protected void ReportProgressEventHandler(object sender, string progress)
        {
            if (!String.IsNullOrEmpty(progress))
            {
                // Invoke runs synchronously on the UI thread, so the thread that reported progress
                // waits until the text is appended; null or empty messages are dropped.
                txtDebugInfo.Dispatcher.Invoke(new UpdateTextCallBack(UpdateStatus), progress);
            }
        }

        private void UpdateStatus(string status)
        {
            // If we have any text, we try to be in append mode and add a linefeed.
            //
            if (!string.IsNullOrEmpty(txtDebugInfo.Text))
                txtDebugInfo.AppendText(Environment.NewLine);

            txtDebugInfo.AppendText(status);
        }

        private void cmdStartInstall_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetupLog.ReportProgress("Log Start Install Clicked");
                // Begin record with INSTALLING status, using the program, major version, build and
                // OS version string from the shared variables.
                SetupLog.LogBeginInstallAsync(WinFormInstallStatus.INSTALLING, Core.BundleVariables.Variables.Program, Core.BundleVariables.Variables.SoftwareMajorVersion, Core.BundleVariables.Variables.SoftwareBuild, Core.BundleVariables.Variables.OSVersion.ToString());
            }
            catch (Exception ex)
            {
                SetupLog.ReportProgress("Exception Thrown Start Install Click");
                SetupLog.ReportProgress("Exception Message: " + ex.Message);
                SetupLog.ReportProgress("Exception Stack Trace: " + ex.StackTrace);
            }
        }

        private void cmdEndInstall_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetupLog.ReportProgress("Log End Install Clicked");
                // Sends a SUCCESSFUL end record with an empty message; the error button below
                // sends ERROR_STATUS with a fixed text instead.
                SetupLog.LogEndInstallAsync(WinFormInstallStatus.SUCCESSFUL, "");
            }
            catch (Exception ex)
            {
                SetupLog.ReportProgress("Exception Thrown End Install Click");
                SetupLog.ReportProgress("Exception Message: " + ex.Message);
                SetupLog.ReportProgress("Exception Stack Trace: " + ex.StackTrace);
            }
        }

        private void cmdEndErrorInstall_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetupLog.ReportProgress("Log End Install Clicked");
                SetupLog.LogEndInstallAsync(WinFormInstallStatus.ERROR_STATUS, "Debugging Button Clicked");
            }
            catch (Exception ex)
            {
                SetupLog.ReportProgress("Exception Thrown End Install Click");
                SetupLog.ReportProgress("Exception Message: " + ex.Message);
                SetupLog.ReportProgress("Exception Stack Trace: " + ex.StackTrace);
            }
        }
    }
}
