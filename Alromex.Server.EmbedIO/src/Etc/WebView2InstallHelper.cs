/*
 * Ensures the WebView2 runtime is installed. A registry lookup decides whether it is already
 * present. One entry point runs the installer from the configured path, while the other first
 * downloads the installer to that path and then runs it silently. Both return at once when the
 * runtime is found and block until the installer process exits.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace Alromex.Server.EmbedIO.Etc;

public static class WebView2InstallHelper
{
    private static bool IsInstallWebview2Runtime()
    {
        // The machine-wide key is tried first and the per-user key only when it is missing; on a
        // 64-bit OS the machine key is read under WOW6432Node.
        using var registryKey = Environment.Is64BitOperatingSystem
            ? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
            .OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}")
            ?? RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64)
                .OpenSubKey(@"Software\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}")
            : RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
            .OpenSubKey(@"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}")
            ?? RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32)
                .OpenSubKey(@"Software\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}");

        // The runtime counts as installed only when the opened key has a "pv" value.
        return registryKey?.GetValue("pv") != null;
    }

    public static void InstallWebview2Runtime()
    {
        if (IsInstallWebview2Runtime())
            return;

        // WebView2 Browser 설치
        var process = Process.Start(Constants.Uri.WebView2Installer);
        // Process.Start can return null, in which case nothing is waited on; otherwise the call
        // blocks until the installer finishes.
        process?.WaitForExit();
    }

    public static async Task DownloadAndInstallWebview2RuntimeAsync()
    {
        if (IsInstallWebview2Runtime()) return;

        using var client = new WebClient();
        var isDownload = false;
        // The installer is started only after the completion event has set this flag.
        client.DownloadFileCompleted += (s, e) =>
        {
            isDownload = true;
        };
        // The download goes to the same installer path that InstallWebview2Runtime runs.
        await client.DownloadFileTaskAsync("https://go.microsoft.com/fwlink/p/?LinkId=2124703", Constants.Uri.WebView2Installer);

        if (isDownload)
        {
            // WebView2 Browser 설치
            var process = Process.Start(Constants.Uri.WebView2Installer, " /silent /install");
            process?.WaitForExit();
        }
    }
}
