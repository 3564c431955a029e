// Stand-in for the EmbedIO web server library (not served for net48): WebSocketModule, the base of the project's
// socket modules (PenChartSocketModule, StringWebSocketModule). It accepts WebSocket upgrades at its path, keeps the
// open connections, hands each complete message to OnMessageReceivedAsync, and offers SendAsync / BroadcastAsync /
// CloseAsync. Text messages are UTF-8.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EmbedIO.Internal;
using Swan.Logging;

namespace EmbedIO.WebSockets
{
    /// <remarks>
    /// Subclass it, pass the path to the constructor, override OnMessageReceivedAsync (and optionally
    /// OnClientConnectedAsync / OnClientDisconnectedAsync), and register the instance with WebServer.WithModule.
    /// The hooks run on thread-pool threads: marshal to the UI thread yourself. Messages from one client are
    /// delivered one after another; different clients run concurrently.
    /// </remarks>
    public abstract class WebSocketModule : IWebModule, IDisposable
    {
        private const string AcceptGuid = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private const long MaxMessageSize = 16 * 1024 * 1024;
        private static readonly TimeSpan PingAfter = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan DropAfter = TimeSpan.FromSeconds(90);

        private readonly ConcurrentDictionary<string, WebSocketConnection> _contexts = new ConcurrentDictionary<string, WebSocketConnection>();
        private readonly Timer _watchdog;
        private int _disposed;

        /// <param name="urlPath">The exact path served, e.g. "/socket/penchart".</param>
        /// <param name="enableConnectionWatchdog">
        /// Ping idle clients every 30 s and drop a client silent for 90 s (browsers answer pings by themselves).
        /// </param>
        protected WebSocketModule(string urlPath, bool enableConnectionWatchdog = true)
        {
            BaseRoute = RouteMatcher.Normalize(urlPath);
            if (enableConnectionWatchdog) _watchdog = new Timer(_ => Watch(), null, PingAfter, PingAfter);
        }

        public string BaseRoute { get; }

        public bool IsFinalHandler => true;

        /// <summary>The connections open now (a snapshot).</summary>
        protected IReadOnlyList<IWebSocketContext> ActiveContexts
            => _contexts.Values.Where(c => c.IsOpen).Cast<IWebSocketContext>().ToList();

        /// <summary>Text encoding of SendAsync/BroadcastAsync and of received text messages (UTF-8).</summary>
        protected Encoding Encoding => Encoding.UTF8;

        /// <summary>A client finished the handshake. Default: nothing.</summary>
        protected virtual Task OnClientConnectedAsync(IWebSocketContext context) => Task.CompletedTask;

        /// <summary>
        /// A complete message arrived. buffer holds exactly the message (result.Count bytes); for a text message
        /// decode it with Encoding.GetString(buffer). Exceptions are logged and the connection stays open.
        /// </summary>
        protected abstract Task OnMessageReceivedAsync(IWebSocketContext context, byte[] buffer, IWebSocketReceiveResult result);

        /// <summary>The connection closed (either side, or dropped). Sends to it are ignored from now on. Default: nothing.</summary>
        protected virtual Task OnClientDisconnectedAsync(IWebSocketContext context) => Task.CompletedTask;

        /// <summary>Sends a text message to one client. Does nothing if it is no longer open; a failed send drops it.</summary>
        protected Task SendAsync(IWebSocketContext context, string payload)
        {
            if (!(context is WebSocketConnection connection)) throw new ArgumentException("Not a context of this server.", nameof(context));
            return SendTextAsync(connection, Encoding.GetBytes(payload ?? string.Empty));
        }

        /// <summary>Sends a text message to every open client.</summary>
        protected Task BroadcastAsync(string payload) => BroadcastAsync(payload, null);

        /// <summary>Sends a text message to every open client the selector accepts (null: all).</summary>
        protected Task BroadcastAsync(string payload, Func<IWebSocketContext, bool> selector)
        {
            var bytes = Encoding.GetBytes(payload ?? string.Empty);
            var targets = _contexts.Values.Where(c => c.IsOpen && (selector == null || selector(c)));
            return Task.WhenAll(targets.Select(c => SendTextAsync(c, bytes)));
        }

        /// <summary>Closes a client's connection (close frame 1000, then the socket after at most 5 s).</summary>
        protected async Task CloseAsync(IWebSocketContext context)
        {
            if (!(context is WebSocketConnection connection)) throw new ArgumentException("Not a context of this server.", nameof(context));
            try
            {
                await connection.SendCloseAsync(1000).ConfigureAwait(false);
            }
            catch (Exception)
            {
                connection.Abort();
                return;
            }

            _ = Task.Delay(TimeSpan.FromSeconds(5)).ContinueWith(_ => connection.Abort(), TaskScheduler.Default);
        }

        public async Task HandleRequestAsync(IHttpContext context)
        {
            if (!(context is HttpContextImpl impl)) throw new InvalidOperationException("Unsupported context.");
            if (Volatile.Read(ref _disposed) != 0) throw new HttpException(503);

            var request = context.Request;
            var key = request.Headers["Sec-WebSocket-Key"];
            if (request.HttpMethod != "GET"
                || !HttpRequestImpl.HasToken(request.Headers["Upgrade"] ?? string.Empty, "websocket")
                || (request.Headers["Connection"] ?? string.Empty).IndexOf("upgrade", StringComparison.OrdinalIgnoreCase) < 0
                || string.IsNullOrWhiteSpace(key))
            {
                throw HttpException.BadRequest("WebSocket upgrade request expected.");
            }

            if ((request.Headers["Sec-WebSocket-Version"] ?? string.Empty).Trim() != "13")
            {
                context.Response.Headers["Sec-WebSocket-Version"] = "13";
                throw new HttpException(426, "Only WebSocket version 13 is supported.");
            }

            string accept;
            using (var sha1 = SHA1.Create())
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key.Trim() + AcceptGuid)));

            var head = new StringBuilder("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n")
                .Append("Sec-WebSocket-Accept: ").Append(accept).Append("\r\n");
            var protocols = request.Headers["Sec-WebSocket-Protocol"];
            if (!string.IsNullOrWhiteSpace(protocols))
                head.Append("Sec-WebSocket-Protocol: ").Append(protocols.Split(',')[0].Trim()).Append("\r\n");
            head.Append("\r\n");

            impl.Upgraded = true;
            var headBytes = Encoding.ASCII.GetBytes(head.ToString());
            await impl.Connection.WriteAsync(headBytes, 0, headBytes.Length).ConfigureAwait(false);

            var headers = new System.Collections.Specialized.NameValueCollection(StringComparer.OrdinalIgnoreCase) { request.Headers };
            var socket = new WebSocketConnection(impl.Connection, context.Id, request.Url, headers);
            _contexts[socket.Id] = socket;
            try
            {
                await RunHookAsync(() => OnClientConnectedAsync(socket), nameof(OnClientConnectedAsync)).ConfigureAwait(false);
                await ReceiveLoopAsync(socket).ConfigureAwait(false);
            }
            finally
            {
                _contexts.TryRemove(socket.Id, out _);
                socket.MarkCloseReceived();
                await RunHookAsync(() => OnClientDisconnectedAsync(socket), nameof(OnClientDisconnectedAsync)).ConfigureAwait(false);
                socket.Abort();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Closes every connection (1001 going away) and stops the watchdog.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Interlocked.Exchange(ref _disposed, 1) != 0 || !disposing) return;
            _watchdog?.Dispose();
            var sockets = _contexts.Values.ToList();
            var closing = sockets.Select(s => s.SendCloseAsync(1001)).ToArray();
            try { Task.WaitAll(closing, TimeSpan.FromSeconds(1)); } catch (Exception) { }
            foreach (var socket in sockets) socket.Abort();
        }

        private async Task ReceiveLoopAsync(WebSocketConnection socket)
        {
            MemoryStream fragments = null;
            byte fragmentOpcode = 0;
            try
            {
                while (true)
                {
                    var (fin, opcode, payload) = await socket.ReadFrameAsync(MaxMessageSize).ConfigureAwait(false);
                    switch (opcode)
                    {
                        case WebSocketConnection.OpClose:
                            socket.MarkCloseReceived();
                            if (!socket.CloseSent)
                            {
                                // echo the status code (if any) back, as the closing handshake asks
                                var status = payload.Length >= 2 ? (payload[0] << 8) | payload[1] : 1000;
                                await socket.SendCloseAsync(status).ConfigureAwait(false);
                            }

                            return;

                        case WebSocketConnection.OpPing:
                            await socket.SendFrameAsync(WebSocketConnection.OpPong, payload, payload.Length).ConfigureAwait(false);
                            break;

                        case WebSocketConnection.OpPong:
                            break;

                        case WebSocketConnection.OpText:
                        case WebSocketConnection.OpBinary:
                            if (fragments != null) throw new WebSocketProtocolException(1002, "New message inside a fragmented one.");
                            if (fin)
                            {
                                await DeliverAsync(socket, opcode, payload).ConfigureAwait(false);
                            }
                            else
                            {
                                fragments = new MemoryStream();
                                fragments.Write(payload, 0, payload.Length);
                                fragmentOpcode = opcode;
                            }

                            break;

                        case WebSocketConnection.OpContinuation:
                            if (fragments == null) throw new WebSocketProtocolException(1002, "Continuation without a message.");
                            if (fragments.Length + payload.Length > MaxMessageSize) throw new WebSocketProtocolException(1009, "Message too big.");
                            fragments.Write(payload, 0, payload.Length);
                            if (fin)
                            {
                                var message = fragments.ToArray();
                                fragments = null;
                                await DeliverAsync(socket, fragmentOpcode, message).ConfigureAwait(false);
                            }

                            break;

                        default:
                            throw new WebSocketProtocolException(1002, "Unknown opcode.");
                    }
                }
            }
            catch (WebSocketProtocolException ex)
            {
                try { await socket.SendCloseAsync(ex.CloseStatus, ex.Message).ConfigureAwait(false); } catch (Exception) { }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is System.Net.Sockets.SocketException)
            {
                // connection dropped
            }
        }

        private Task DeliverAsync(WebSocketConnection socket, byte opcode, byte[] message)
        {
            var type = opcode == WebSocketConnection.OpText ? WebSocketMessageType.Text : WebSocketMessageType.Binary;
            var result = socket.ResultFor(message.Length, type);
            return RunHookAsync(() => OnMessageReceivedAsync(socket, message, result), nameof(OnMessageReceivedAsync));
        }

        private async Task SendTextAsync(WebSocketConnection socket, byte[] bytes)
        {
            if (!socket.IsOpen) return;
            try
            {
                await socket.SendFrameAsync(WebSocketConnection.OpText, bytes, bytes.Length).ConfigureAwait(false);
            }
            catch (Exception)
            {
                socket.Abort();
            }
        }

        private async Task RunHookAsync(Func<Task> hook, string name)
        {
            try
            {
                await (hook() ?? Task.CompletedTask).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Error($"{GetType().Name}.{name} failed: {ex}", nameof(WebSocketModule));
            }
        }

        private void Watch()
        {
            var now = DateTime.UtcNow;
            foreach (var socket in _contexts.Values.ToList())
            {
                var idle = now - socket.LastActivityUtc;
                if (idle >= DropAfter)
                {
                    socket.Abort();
                }
                else if (idle >= PingAfter - TimeSpan.FromSeconds(1))
                {
                    _ = socket.SendFrameAsync(WebSocketConnection.OpPing, new byte[0], 0)
                        .ContinueWith(t => socket.Abort(), TaskContinuationOptions.OnlyOnFaulted);
                }
            }
        }
    }
}
