// Stand-in for the EmbedIO web server library (not served for net48): an upgraded connection speaking RFC 6455 frames.
// Reads client frames (masked, 7/16/64-bit lengths, fragments, ping/pong/close) and writes unmasked server frames.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using EmbedIO.Internal;

namespace EmbedIO.WebSockets
{
    internal sealed class WebSocketConnection : IWebSocketContext
    {
        public const byte OpContinuation = 0x0;
        public const byte OpText = 0x1;
        public const byte OpBinary = 0x2;
        public const byte OpClose = 0x8;
        public const byte OpPing = 0x9;
        public const byte OpPong = 0xA;

        private readonly HttpConnection _connection;
        private long _lastActivity = DateTime.UtcNow.Ticks;
        private int _closeSent;
        private int _closeReceived;

        public WebSocketConnection(HttpConnection connection, string id, Uri requestUri, NameValueCollection headers)
        {
            _connection = connection;
            Id = id;
            RequestUri = requestUri;
            Headers = headers;
        }

        public string Id { get; }

        public Uri RequestUri { get; }

        public NameValueCollection Headers { get; }

        public IPEndPoint RemoteEndPoint => _connection.RemoteEndPoint;

        public IPEndPoint LocalEndPoint => _connection.LocalEndPoint;

        public bool IsOpen => !_connection.IsClosed && Volatile.Read(ref _closeSent) == 0 && Volatile.Read(ref _closeReceived) == 0;

        public bool CloseSent => Volatile.Read(ref _closeSent) != 0;

        public DateTime LastActivityUtc => new DateTime(Interlocked.Read(ref _lastActivity), DateTimeKind.Utc);

        public void Touch() => Interlocked.Exchange(ref _lastActivity, DateTime.UtcNow.Ticks);

        public void MarkCloseReceived() => Interlocked.Exchange(ref _closeReceived, 1);

        public IWebSocketReceiveResult ResultFor(int count, WebSocketMessageType type) => new ReceiveResult(count, type);

        /// <summary>Reads one frame: FIN flag, opcode, unmasked payload. Throws WebSocketProtocolException on a bad frame.</summary>
        public async Task<(bool Fin, byte Opcode, byte[] Payload)> ReadFrameAsync(long maxPayload)
        {
            var header = new byte[2];
            await _connection.ReadExactAsync(header, 0, 2).ConfigureAwait(false);
            var fin = (header[0] & 0x80) != 0;
            if ((header[0] & 0x70) != 0) throw new WebSocketProtocolException(1002, "Reserved bits set.");
            var opcode = (byte)(header[0] & 0x0F);
            var masked = (header[1] & 0x80) != 0;
            long length = header[1] & 0x7F;

            if (length == 126)
            {
                var ext = new byte[2];
                await _connection.ReadExactAsync(ext, 0, 2).ConfigureAwait(false);
                length = (ext[0] << 8) | ext[1];
            }
            else if (length == 127)
            {
                var ext = new byte[8];
                await _connection.ReadExactAsync(ext, 0, 8).ConfigureAwait(false);
                length = 0;
                for (var i = 0; i < 8; i++) length = (length << 8) | ext[i];
                if (length < 0) throw new WebSocketProtocolException(1002, "Bad frame length.");
            }

            if (!masked) throw new WebSocketProtocolException(1002, "Client frames must be masked.");
            if (opcode >= 0x8 && (!fin || length > 125)) throw new WebSocketProtocolException(1002, "Bad control frame.");
            if (length > maxPayload) throw new WebSocketProtocolException(1009, "Message too big.");

            var mask = new byte[4];
            await _connection.ReadExactAsync(mask, 0, 4).ConfigureAwait(false);
            var payload = new byte[length];
            await _connection.ReadExactAsync(payload, 0, payload.Length).ConfigureAwait(false);
            for (var i = 0; i < payload.Length; i++) payload[i] ^= mask[i & 3];
            Touch();
            return (fin, opcode, payload);
        }

        /// <summary>Writes one unmasked, final frame. Nothing is sent after a close frame.</summary>
        public async Task SendFrameAsync(byte opcode, byte[] payload, int count)
        {
            if (_connection.IsClosed || CloseSent) return;
            if (opcode == OpClose && Interlocked.Exchange(ref _closeSent, 1) != 0) return;

            byte[] header;
            if (count < 126)
            {
                header = new byte[] { (byte)(0x80 | opcode), (byte)count };
            }
            else if (count <= ushort.MaxValue)
            {
                header = new byte[] { (byte)(0x80 | opcode), 126, (byte)(count >> 8), (byte)count };
            }
            else
            {
                header = new byte[10];
                header[0] = (byte)(0x80 | opcode);
                header[1] = 127;
                long length = count;
                for (var i = 9; i >= 2; i--)
                {
                    header[i] = (byte)length;
                    length >>= 8;
                }
            }

            await _connection.WriteAsync(header, payload, count).ConfigureAwait(false);
        }

        /// <summary>Sends a close frame with a status code (and reason) unless one was sent already.</summary>
        public Task SendCloseAsync(int status, string reason = null)
        {
            var reasonBytes = System.Text.Encoding.UTF8.GetBytes(reason ?? string.Empty);
            var length = Math.Min(reasonBytes.Length, 123);
            var payload = new byte[2 + length];
            payload[0] = (byte)(status >> 8);
            payload[1] = (byte)status;
            Buffer.BlockCopy(reasonBytes, 0, payload, 2, length);
            return SendFrameAsync(OpClose, payload, payload.Length);
        }

        public void Abort() => _connection.Abort();

        private sealed class ReceiveResult : IWebSocketReceiveResult
        {
            public ReceiveResult(int count, WebSocketMessageType type)
            {
                Count = count;
                MessageType = type;
            }

            public int Count { get; }

            /// <summary>
            /// Always true in this stub, even for a fragment. EmbedIO reports false for a frame
            /// that does not end its message.
            /// </summary>
            public bool EndOfMessage => true;

            public WebSocketMessageType MessageType { get; }
        }
    }

    internal sealed class WebSocketProtocolException : IOException
    {
        public WebSocketProtocolException(int closeStatus, string message) : base(message) => CloseStatus = closeStatus;

        public int CloseStatus { get; }
    }
}
