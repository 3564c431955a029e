/*
 * Builds, starts and stops one HTTPS EmbedIO web server kept in a static property. StartServer
 * reads the host and port from the settings and gets options from GetWebServerOptions. That method
 * binds the bundled PFX certificate to the port through netsh. GetWebServer then assembles the
 * module pipeline, and RunAsync starts it. StopServer disposes the server and clears the property,
 * so the next StartServer builds a fresh instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using EmbedIO;
using EmbedIO.Cors;
using EmbedIO.Files;
using EmbedIO.Security;
using EmbedIO.Sessions;
using EmbedIO.WebApi;
using Swan.Logging;
using Alromex.Framework.Common;
using Alromex.Server.EmbedIO.Controller;
using Alromex.Server.EmbedIO.Module;
using Alromex.Server.EmbedIO.Properties;
using Alromex.Server.EmbedIO.View;
using Constants = Alromex.Server.EmbedIO.Constants;

namespace Alromex.Server.EmbedIO;

public static class Server
{
    private const string CertPassword = "CERT_PASSWORD_PLACEHOLDER";

    /// <summary>
    /// The PFX is looked up under Resources\Certificate in the startup directory.
    /// </summary>
    private static readonly string CertFilePath =
        Path.Combine(Application.StartupPath, @"Resources\Certificate", "norlador.pfx");

    private static WebServer? WebServer { get; set; }

    private static WebServerOptions? GetWebServerOptions(string hostAddress, int portNumber)
    {
        var url = string.Format(Constants.Uri.Base, hostAddress, portNumber);
        using var certificate = new X509Certificate2(CertFilePath, CertPassword);
        // The assembly's GuidAttribute value is used as the appid that netsh requires for a
        // certificate binding.
        var guid = (GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute));
        // netsh "http add sslcert" binds the certificate thumbprint to the port on every IPv4
        // address; the redirected output is never read.
        using var netshProcess = new Process
        {
            StartInfo = new ProcessStartInfo
            {
                FileName = "netsh",
                Arguments = $"http add sslcert ipport=0.0.0.0:{portNumber} certhash={certificate.Thumbprint} appid={guid.Value}",
                CreateNoWindow = true,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            }
        };

        // If netsh cannot be started, no options are returned.
        if (!netshProcess.Start()) return null;

        netshProcess.WaitForExit();

        // Automatic certificate registration is added only when netsh exits with 0. Both branches
        // load a new X509Certificate2, because the one in the using declaration is disposed when
        // this method returns.
        return netshProcess.ExitCode == 0
            ? new WebServerOptions()
                .WithUrlPrefix(url)
                .WithCertificate(new X509Certificate2(CertFilePath, CertPassword))
                .WithAutoRegisterCertificate()
                .WithMode(HttpListenerMode.EmbedIO)
            : new WebServerOptions()
                .WithUrlPrefix(url)
                .WithCertificate(new X509Certificate2(CertFilePath, CertPassword))
                .WithMode(HttpListenerMode.EmbedIO);
    }

    private static WebServer? GetWebServer(FormMain formMain, WebServerOptions? webServerOptions)
    {
        try
        {
            // The socket module is stored on the form before it is registered, so the form and the
            // server share one instance.
            formMain.PenChartSocketModule = new PenChartSocketModule(formMain, Constants.Uri.PenChartWs);

            // IPs are banned above 100 requests per second, or after 100 log lines matching "HTTP
            // exception 404" within 60 seconds. The static folder is mutable and has content
            // caching turned on.
            var webServer = new WebServer(webServerOptions)
                .WithIPBanning(o => o
                    .WithMaxRequestsPerSecond(100)
                    .WithRegexRules(100, 60, "HTTP exception 404"))
                .WithLocalSessionManager()
                .WithModule(new CorsModule(Constants.Uri.PenChartApi))
                .WithModule(new StringWebSocketModule(Constants.Uri.ProcedureWs))
                .WithModule(formMain.PenChartSocketModule)
                .WithWebApi(Constants.Uri.PenChartApi, m => m.WithController<PenChartController>())
                .WithWebApi(Constants.Uri.CheckupApi, m => m.WithController<CheckupController>())
                .WithWebApi(Constants.Uri.ConsentApi, m => m.WithController<ConsentController>())
                .WithStaticFolder(
                    "/",
                    Path.Combine(Application.StartupPath, Constants.Uri.Html),
                    true,
                    m => m.WithContentCaching(true));

            // Every state change is written to the Swan log under the WebServer source name.
            webServer.StateChanged +=
                (_, e) => Logger.Info($"WebServer New State - {e.NewState}", nameof(WebServer));

            return webServer;
        }
        catch (Exception exception)
        {
            // A construction failure is logged and shown to the user, and the caller gets null.
            LogService.Instance.Error(exception);
            MessageBox.Show(exception.Message);
            return null;
        }
    }

    public static void StartServer(FormMain formMain)
    {
        var webServerOptions = GetWebServerOptions(Settings.Default.hostAddress, Settings.Default.portNumber);
        WebServer = GetWebServer(formMain, webServerOptions);

        try
        {
            // The task is not awaited, so StartServer returns while the server keeps running.
            WebServer.RunAsync().ConfigureAwait(false);
        }
        catch (HttpListenerException)
        {
            // On an HttpListenerException the server is disposed and cleared before the rethrow,
            // so StopServer later finds nothing to dispose.
            WebServer.Dispose();
            WebServer = null;
            throw;
        }
    }

    public static void StopServer()
    {
        // Calling this with no running server does nothing.
        if (WebServer is null) return;

        WebServer.Dispose();
        WebServer = null;
    }
}
