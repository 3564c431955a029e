// Stand-in for the EmbedIO web server library (not served for net48): WebServerOptions and the fluent
// With* setters Server.cs chains (URL prefix, certificate, auto-register flag, listener mode).
using System;
using System.Security.Cryptography.X509Certificates;

namespace EmbedIO
{
    public sealed class WebServerOptions
    {
        /// <summary>"https://host:port/" or "http://host:port/"; host may be "*", "+", an IP address or a name.</summary>
        public string UrlPrefix { get; private set; }

        /// <summary>Server certificate (with private key) used for https prefixes.</summary>
        public X509Certificate2 Certificate { get; private set; }

        /// <summary>
        /// Recorded only. The real library registers the certificate with http.sys (netsh); this listener does TLS
        /// itself, so nothing needs registering.
        /// </summary>
        public bool AutoRegisterCertificate { get; private set; }

        public HttpListenerMode Mode { get; private set; } = HttpListenerMode.EmbedIO;

        public WebServerOptions WithUrlPrefix(string urlPrefix)
        {
            if (string.IsNullOrWhiteSpace(urlPrefix)) throw new ArgumentNullException(nameof(urlPrefix));
            UrlPrefix = urlPrefix;
            return this;
        }

        public WebServerOptions WithCertificate(X509Certificate2 certificate)
        {
            Certificate = certificate ?? throw new ArgumentNullException(nameof(certificate));
            return this;
        }

        public WebServerOptions WithAutoRegisterCertificate()
        {
            AutoRegisterCertificate = true;
            return this;
        }

        public WebServerOptions WithMode(HttpListenerMode mode)
        {
            Mode = mode;
            return this;
        }
    }
}
