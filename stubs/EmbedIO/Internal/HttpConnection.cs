// Stand-in for the EmbedIO web server library (not served for net48): one accepted TCP (or TLS) connection with
// a read buffer (request heads, bodies and WebSocket frames are all read through it) and a write lock.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace EmbedIO.Internal
{
    internal sealed class HttpConnection : IDisposable
    {
        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly byte[] _buffer = new byte[16 * 1024];
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private int _start;
        private int _end;
        private int _closed;

        public HttpConnection(TcpClient client, Stream stream, bool isSecure, IPEndPoint remote, IPEndPoint local)
        {
            _client = client;
            _stream = stream;
            IsSecure = isSecure;
            RemoteEndPoint = remote;
            LocalEndPoint = local;
        }

        public bool IsSecure { get; }

        public IPEndPoint RemoteEndPoint { get; }

        public IPEndPoint LocalEndPoint { get; }

        public bool IsClosed => Volatile.Read(ref _closed) != 0;

        /// <summary>Bytes already read from the network and not consumed yet.</summary>
        public int Buffered => _end - _start;

        /// <summary>Runs a read with a timeout: when it expires the connection is closed, which fails the read.</summary>
        public async Task<T> WithTimeout<T>(Func<Task<T>> read, TimeSpan timeout)
        {
            if (timeout == Timeout.InfiniteTimeSpan) return await read().ConfigureAwait(false);
            using (var cts = new CancellationTokenSource(timeout))
            using (cts.Token.Register(Abort))
            {
                return await read().ConfigureAwait(false);
            }
        }

        public Task WithTimeout(Func<Task> read, TimeSpan timeout)
            => WithTimeout(async () =>
            {
                await read().ConfigureAwait(false);
                return true;
            }, timeout);

        /// <summary>Reads more bytes into the buffer; false at end of stream.</summary>
        private async Task<bool> FillAsync()
        {
            if (_start > 0 && _start == _end)
            {
                _start = _end = 0;
            }
            else if (_end == _buffer.Length)
            {
                if (_start == 0) throw new HttpParseException(431, "Request header line too long.");
                Buffer.BlockCopy(_buffer, _start, _buffer, 0, _end - _start);
                _end -= _start;
                _start = 0;
            }

            int read;
            try
            {
                read = await _stream.ReadAsync(_buffer, _end, _buffer.Length - _end).ConfigureAwait(false);
            }
            catch (Exception) when (IsClosed)
            {
                return false;
            }

            if (read <= 0) return false;
            _end += read;
            return true;
        }

        /// <summary>
        /// Reads one CRLF- (or LF-) terminated line, without the terminator, decoded as UTF-8.
        /// Returns null at end of stream before any byte of the line.
        /// </summary>
        public async Task<string> ReadLineAsync(int maxLength)
        {
            var scanned = 0;
            while (true)
            {
                for (var i = _start + scanned; i < _end; i++)
                {
                    if (_buffer[i] != (byte)'\n') continue;
                    var length = i - _start;
                    if (length > 0 && _buffer[i - 1] == (byte)'\r') length--;
                    var line = Encoding.UTF8.GetString(_buffer, _start, length);
                    _start = i + 1;
                    return line;
                }

                scanned = _end - _start;
                if (scanned > maxLength) throw new HttpParseException(431, "Request header line too long.");
                if (!await FillAsync().ConfigureAwait(false))
                {
                    if (_end == _start) return null;
                    throw new EndOfStreamException("Connection closed in the middle of a line.");
                }
            }
        }

        /// <summary>Reads exactly count bytes into destination; throws EndOfStreamException if the peer closes first.</summary>
        public async Task ReadExactAsync(byte[] destination, int offset, int count)
        {
            while (count > 0)
            {
                if (_end == _start && !await FillAsync().ConfigureAwait(false))
                    throw new EndOfStreamException("Connection closed before the expected data arrived.");

                var take = Math.Min(count, _end - _start);
                Buffer.BlockCopy(_buffer, _start, destination, offset, take);
                _start += take;
                offset += take;
                count -= take;
            }
        }

        /// <summary>Copies exactly count bytes to destination.</summary>
        public async Task CopyExactAsync(Stream destination, long count)
        {
            while (count > 0)
            {
                if (_end == _start && !await FillAsync().ConfigureAwait(false))
                    throw new EndOfStreamException("Connection closed before the expected data arrived.");

                var take = (int)Math.Min(count, _end - _start);
                destination.Write(_buffer, _start, take);
                _start += take;
                count -= take;
            }
        }

        /// <summary>Writes bytes under the connection's write lock (HTTP responses and WebSocket frames share it).</summary>
        public async Task WriteAsync(byte[] data, int offset, int count)
        {
            await _writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (IsClosed) throw new ObjectDisposedException(nameof(HttpConnection));
                await _stream.WriteAsync(data, offset, count).ConfigureAwait(false);
                await _stream.FlushAsync().ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        /// <summary>Writes two buffers back to back without another writer in between.</summary>
        public async Task WriteAsync(byte[] head, byte[] body, int bodyCount)
        {
            await _writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (IsClosed) throw new ObjectDisposedException(nameof(HttpConnection));
                await _stream.WriteAsync(head, 0, head.Length).ConfigureAwait(false);
                if (body != null && bodyCount > 0) await _stream.WriteAsync(body, 0, bodyCount).ConfigureAwait(false);
                await _stream.FlushAsync().ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        /// <summary>Closes the socket at once (pending reads and writes fail).</summary>
        public void Abort()
        {
            if (Interlocked.Exchange(ref _closed, 1) != 0) return;
            try { _client.Client?.Close(0); } catch (Exception) { }
            try { _client.Close(); } catch (Exception) { }
        }

        public void Dispose()
        {
            if (Interlocked.Exchange(ref _closed, 1) != 0) return;
            try { _stream.Dispose(); } catch (Exception) { }
            try { _client.Close(); } catch (Exception) { }
        }
    }

    /// <summary>A request that cannot be parsed; answered with StatusCode and the connection closed.</summary>
    internal sealed class HttpParseException : Exception
    {
        public HttpParseException(int statusCode, string message) : base(message) => StatusCode = statusCode;

        public int StatusCode { get; }
    }
}
