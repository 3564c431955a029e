// Stand-in for the EmbedIO web server library (not served for net48): WebServer, an HTTP/1.1 + TLS listener built on
// TcpListener and SslStream (Mono's HttpListener cannot upgrade WebSockets). Each connection is served on the
// thread pool; each request goes through the modules in registration order.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using EmbedIO.Internal;
using EmbedIO.Security;
using Swan.Logging;

namespace EmbedIO
{
    public class WebServer : IDisposable
    {
        private const int MaxRequestsPerConnection = 1000;
        private static readonly TimeSpan FirstRequestTimeout = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan KeepAliveTimeout = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan HandshakeTimeout = TimeSpan.FromSeconds(15);

        private readonly List<IWebModule> _modules = new List<IWebModule>();
        private readonly ConcurrentDictionary<HttpConnection, byte> _connections = new ConcurrentDictionary<HttpConnection, byte>();
        private readonly object _stateLock = new object();
        private readonly bool _secure;
        private readonly IPEndPoint _endPoint;
        private TcpListener _listener;
        private volatile bool _stopping;
        private int _disposed;

        /// <exception cref="ArgumentNullException">options is null.</exception>
        /// <exception cref="ArgumentException">The URL prefix is missing or malformed.</exception>
        /// <exception cref="InvalidOperationException">An https prefix without a certificate with a private key.</exception>
        public WebServer(WebServerOptions options)
        {
            Options = options ?? throw new ArgumentNullException(nameof(options));
            (_secure, _endPoint) = ParsePrefix(options.UrlPrefix);
            if (_secure)
            {
                if (options.Certificate == null)
                    throw new InvalidOperationException("An https URL prefix needs a certificate (WithCertificate).");
                if (!options.Certificate.HasPrivateKey)
                    throw new InvalidOperationException("The server certificate has no private key.");
            }
        }

        public WebServerOptions Options { get; }

        public WebServerState State { get; private set; } = WebServerState.Created;

        public event WebServerStateChangedEventHandler StateChanged;

        /// <summary>Adds a module; modules get requests in the order they were added. Only before RunAsync.</summary>
        public WebServer WithModule(IWebModule module)
        {
            if (module == null) throw new ArgumentNullException(nameof(module));
            lock (_stateLock)
            {
                if (State != WebServerState.Created)
                    throw new InvalidOperationException("Modules can be added only before the server runs.");
                _modules.Add(module);
            }

            return this;
        }

        /// <summary>
        /// Starts listening and returns at once with a task that completes when the server stops (Dispose, or the
        /// token cancelled). A bind failure is thrown synchronously as HttpListenerException.
        /// </summary>
        public Task RunAsync(CancellationToken cancellationToken = default)
        {
            if (Volatile.Read(ref _disposed) != 0) throw new ObjectDisposedException(nameof(WebServer));
            lock (_stateLock)
            {
                if (State != WebServerState.Created) throw new InvalidOperationException("The server has already run.");
                SetState(WebServerState.Loading);
            }

            var listener = new TcpListener(_endPoint);
            try
            {
                AllowRebindAfterTimeWait(listener.Server);
                listener.Start(512);
            }
            catch (SocketException ex)
            {
                SetState(WebServerState.Stopped);
                throw new HttpListenerException(ex.ErrorCode, $"Cannot listen on {_endPoint}: {ex.Message}");
            }

            _listener = listener;
            SetState(WebServerState.Listening);
            if (cancellationToken.CanBeCanceled) cancellationToken.Register(Stop);
            return Task.Run(AcceptLoopAsync);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Interlocked.Exchange(ref _disposed, 1) != 0 || !disposing) return;

            // stop accepting, let modules say goodbye (WebSocket close frames), then drop the connections
            _stopping = true;
            try { _listener?.Stop(); } catch (Exception) { }
            foreach (var module in _modules.OfType<IDisposable>())
            {
                try { module.Dispose(); } catch (Exception) { }
            }

            Stop();

            if (State != WebServerState.Stopped) SetState(WebServerState.Stopped);
        }

        private void Stop()
        {
            _stopping = true;
            try { _listener?.Stop(); } catch (Exception) { }
            foreach (var connection in _connections.Keys.ToArray()) connection.Abort();
        }

        private void SetState(WebServerState newState)
        {
            WebServerState oldState;
            lock (_stateLock)
            {
                oldState = State;
                if (oldState == newState) return;
                State = newState;
            }

            try
            {
                StateChanged?.Invoke(this, new WebServerStateChangedEventArgs(oldState, newState));
            }
            catch (Exception ex)
            {
                Logger.Error($"StateChanged handler failed: {ex}", nameof(WebServer));
            }
        }

        private async Task AcceptLoopAsync()
        {
            while (!_stopping)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync().ConfigureAwait(false);
                }
                catch (Exception) when (_stopping)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                catch (SocketException)
                {
                    continue;
                }

                if (_stopping)
                {
                    client.Close();
                    break;
                }

                _ = Task.Run(() => HandleConnectionAsync(client));
            }

            SetState(WebServerState.Stopped);
        }

        private async Task HandleConnectionAsync(TcpClient client)
        {
            HttpConnection connection = null;
            try
            {
                var remote = Normalize((IPEndPoint)client.Client.RemoteEndPoint);
                var local = Normalize((IPEndPoint)client.Client.LocalEndPoint);
                if (IsBanned(remote.Address))
                {
                    client.Close();
                    return;
                }

                client.NoDelay = true;
                Stream stream = client.GetStream();
                if (_secure)
                {
                    var ssl = new SslStream(stream, false);
                    stream = ssl;
                    var handshake = ssl.AuthenticateAsServerAsync(Options.Certificate, false, SslProtocols.Tls12, false);
                    if (await Task.WhenAny(handshake, Task.Delay(HandshakeTimeout)).ConfigureAwait(false) != handshake)
                    {
                        client.Close();
                        _ = handshake.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
                        return;
                    }

                    await handshake.ConfigureAwait(false);
                }

                connection = new HttpConnection(client, stream, _secure, remote, local);
                _connections[connection] = 0;
                if (_stopping) return;

                for (var count = 0; count < MaxRequestsPerConnection && !_stopping; count++)
                {
                    HttpRequestImpl request;
                    try
                    {
                        request = await HttpRequestImpl
                            .ReadAsync(connection, count == 0 ? FirstRequestTimeout : KeepAliveTimeout)
                            .ConfigureAwait(false);
                    }
                    catch (HttpParseException ex)
                    {
                        await WriteBareResponseAsync(connection, ex.StatusCode, ex.Message).ConfigureAwait(false);
                        return;
                    }

                    if (request == null) return;

                    var context = new HttpContextImpl(this, connection, request);
                    await ProcessAsync(context).ConfigureAwait(false);
                    if (context.Upgraded || connection.IsClosed) return;

                    var keepAlive = request.KeepAlive && !context.CloseConnection && !_stopping
                                    && count + 1 < MaxRequestsPerConnection;
                    await WriteResponseAsync(connection, context, keepAlive).ConfigureAwait(false);
                    if (!keepAlive) return;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException
                                       || ex is AuthenticationException || ex is EndOfStreamException)
            {
                // the peer went away, the handshake failed, or a timeout closed the socket
            }
            catch (Exception ex)
            {
                Logger.Error($"Connection error: {ex}", nameof(WebServer));
            }
            finally
            {
                if (connection != null)
                {
                    _connections.TryRemove(connection, out _);
                    connection.Dispose();
                }
                else
                {
                    try { client.Close(); } catch (Exception) { }
                }
            }
        }

        /// <summary>Runs the module chain for one request and turns exceptions into error responses.</summary>
        private async Task ProcessAsync(HttpContextImpl context)
        {
            var path = context.RequestImpl.Path;
            try
            {
                var handled = false;
                foreach (var module in _modules)
                {
                    if (!RouteMatcher.TryMatch(module.BaseRoute, path, out var requestedPath)) continue;
                    context.RequestedPath = requestedPath;
                    await module.HandleRequestAsync(context).ConfigureAwait(false);
                    if (context.IsHandled || module.IsFinalHandler)
                    {
                        handled = true;
                        break;
                    }
                }

                if (!handled) throw HttpException.NotFound();
            }
            catch (Exception caught)
            {
                var ex = caught is TargetInvocationException { InnerException: { } inner } ? inner : caught;
                if (ex is HttpException http)
                {
                    LogRequestLine(context, $"[{context.Id}] {context.Request.HttpMethod} {path}: HTTP exception {http.StatusCode}", false);
                    context.SendError(http, http.StatusCode);
                }
                else
                {
                    LogRequestLine(context, $"[{context.Id}] {context.Request.HttpMethod} {path}: Unhandled exception. {ex}", true);
                    context.SendError(ex, 500);
                }
            }
        }

        /// <summary>Writes a request-related line to the log and shows it to the IP banning modules.</summary>
        internal void LogRequestLine(HttpContextImpl context, string line, bool isError)
        {
            if (isError) Logger.Error(line, nameof(WebServer));
            else Logger.Info(line, nameof(WebServer));

            foreach (var module in _modules.OfType<IPBanningModule>()) module.OnLogLine(context.RemoteEndPoint.Address, line);
        }

        private bool IsBanned(IPAddress address) => _modules.OfType<IPBanningModule>().Any(m => m.IsBanned(address));

        private static async Task WriteResponseAsync(HttpConnection connection, HttpContextImpl context, bool keepAlive)
        {
            var response = context.ResponseImpl;
            response.Start();
            var status = response.SentStatusCode;
            var body = response.GetBodyBuffer(out var length);
            var noBody = status < 200 || status == 204 || status == 304;
            var head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(status.ToString(CultureInfo.InvariantCulture)).Append(' ')
                .Append(StatusText.Get(status)).Append("\r\n");

            var headers = response.SentHeaders;
            foreach (string name in headers)
            {
                if (name == null || IsFramingHeader(name) || name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) continue;
                foreach (var value in headers.GetValues(name) ?? new string[0])
                    head.Append(name).Append(": ").Append(Sanitize(value)).Append("\r\n");
            }

            var contentType = response.SentContentType;
            if (string.IsNullOrEmpty(contentType)) contentType = headers["Content-Type"];
            if (!string.IsNullOrEmpty(contentType) && !noBody) head.Append("Content-Type: ").Append(Sanitize(contentType)).Append("\r\n");
            if (!noBody) head.Append("Content-Length: ").Append(length.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
            if (headers["Date"] == null) head.Append("Date: ").Append(DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
            head.Append("Connection: ").Append(keepAlive ? "keep-alive" : "close").Append("\r\n\r\n");

            var sendBody = !noBody && context.RequestImpl.HttpMethod != "HEAD";
            await connection.WriteAsync(Encoding.UTF8.GetBytes(head.ToString()), sendBody ? body : null, sendBody ? length : 0)
                .ConfigureAwait(false);
        }

        private static async Task WriteBareResponseAsync(HttpConnection connection, int status, string message)
        {
            var body = Encoding.UTF8.GetBytes(JsonConvertError(status, message));
            var head = $"HTTP/1.1 {status} {StatusText.Get(status)}\r\nContent-Type: {JsonBody.ContentType}\r\n" +
                       $"Content-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            try
            {
                await connection.WriteAsync(Encoding.ASCII.GetBytes(head), body, body.Length).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // the peer is gone
            }
        }

        private static string JsonConvertError(int status, string message)
            => Newtonsoft.Json.JsonConvert.SerializeObject(new { error = new { errorCode = status, message } });

        private static bool IsFramingHeader(string name)
            => name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)
               || name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
               || name.Equals("Connection", StringComparison.OrdinalIgnoreCase);

        private static string Sanitize(string value)
            => value == null ? string.Empty : value.Replace("\r", " ").Replace("\n", " ");

        /// <summary>
        /// On Linux, lets a restarted server bind its port while closed connections of the previous one are still in
        /// TIME_WAIT. Mono maps Socket.ReuseAddress to SO_REUSEPORT as well, which would let two servers share the port,
        /// so plain SO_REUSEADDR is set through libc instead. Other systems need nothing.
        /// </summary>
        private static void AllowRebindAfterTimeWait(Socket socket)
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) return;
            try
            {
                var on = 1;
                setsockopt(socket.Handle, SolSocket, SoReuseAddr, ref on, sizeof(int));
            }
            catch (Exception)
            {
                // without it a quick restart may wait for TIME_WAIT to pass
            }
        }

        private const int SolSocket = 1;
        private const int SoReuseAddr = 2;

        [DllImport("libc", SetLastError = true)]
        private static extern int setsockopt(IntPtr socket, int level, int optionName, ref int optionValue, int optionLength);

        private static IPEndPoint Normalize(IPEndPoint endPoint)
            => endPoint.Address.IsIPv4MappedToIPv6 ? new IPEndPoint(endPoint.Address.MapToIPv4(), endPoint.Port) : endPoint;

        /// <summary>
        /// Only one URL prefix is read, so the server listens on a single endpoint. EmbedIO's
        /// WebServerOptions can hold several URL prefixes.
        /// </summary>
        private static (bool Secure, IPEndPoint EndPoint) ParsePrefix(string prefix)
        {
            if (string.IsNullOrWhiteSpace(prefix)) throw new ArgumentException("The URL prefix is missing (WithUrlPrefix).");
            // The path after the host and port is matched but never used, so requests for every
            // path reach the modules. In EmbedIO, a listener prefix only takes requests under its
            // own path.
            var match = Regex.Match(prefix.Trim(), @"^(?<scheme>https?)://(?<host>\[[^\]]+\]|[^/:]+)(:(?<port>\d+))?(/.*)?$",
                RegexOptions.IgnoreCase);
            if (!match.Success) throw new ArgumentException($"Malformed URL prefix '{prefix}'.");

            var secure = match.Groups["scheme"].Value.Equals("https", StringComparison.OrdinalIgnoreCase);
            var port = match.Groups["port"].Success
                ? int.Parse(match.Groups["port"].Value, CultureInfo.InvariantCulture)
                : secure ? 443 : 80;
            if (port <= 0 || port > 65535) throw new ArgumentException($"Bad port in URL prefix '{prefix}'.");

            var host = match.Groups["host"].Value.Trim('[', ']');
            IPAddress address;
            if (host == "*" || host == "+" || host == "0.0.0.0") address = IPAddress.Any;
            else if (host.Equals("localhost", StringComparison.OrdinalIgnoreCase)) address = IPAddress.Loopback;
            else if (!IPAddress.TryParse(host, out address))
            {
                try
                {
                    address = Dns.GetHostAddresses(host).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)
                              ?? IPAddress.Any;
                }
                catch (SocketException)
                {
                    address = IPAddress.Any;
                }
            }

            return (secure, new IPEndPoint(address, port));
        }
    }
}
