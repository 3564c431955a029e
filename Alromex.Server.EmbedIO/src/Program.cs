/*
 * Entry point of the WinForms app. It sets system DPI awareness and exits with a message if
 * another process of the same name is running. Otherwise it creates the log service, sets WinForms
 * rendering defaults and applies the saved settings. It then calls the WebView2 install helper and
 * runs FormMain until it closes.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alromex.Framework.Common;
using Alromex.Server.EmbedIO.Etc;
using Alromex.Server.EmbedIO.Properties;
using Alromex.Server.EmbedIO.View;

namespace Alromex.Server.EmbedIO;

internal static class Program
{
    private enum ProcessDpiAwareness
    {
        ProcessDpiUnaware,
        ProcessSystemDpiAware,
        ProcessPerMonitorDpiAware
    }

    /// <summary>
    /// P/Invoke into Shcore.dll; the returned HRESULT is not checked.
    /// </summary>
    [DllImport("Shcore.dll", SetLastError = false)]
    private static extern int SetProcessDpiAwareness(ProcessDpiAwareness value);

    [STAThread]
    private static void Main()
    {
        SetProcessDpiAwareness(ProcessDpiAwareness.ProcessSystemDpiAware);
        // The list includes this process, so more than one match means a second instance.
        if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName.ToUpper()).Length > 1)
        {
            MessageBox.Show(Constants.Message.AlreadyExecuted);
            return;
        }

        LogService.CreateInstance();
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        AppSettingsProvider.ApplyProvider(Settings.Default);
        WebView2InstallHelper.InstallWebview2Runtime();
        Application.Run(new FormMain());
    }
}
