/*
 * Speaks WebSocket to the test server over TLS 1.2 on a raw TCP connection. Connect opens the
 * socket, completes the TLS handshake while accepting any certificate, sends the upgrade request
 * and requires a 101 reply. Send writes each message as one final masked text frame. Receive
 * gathers frames into a message within a ten second limit, and Read fills exact byte counts for
 * both.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// A WebSocket client over TLS that accepts the server's self-signed certificate, which
    /// Mono's ClientWebSocket cannot be told to do: RFC 6455 handshake, masked text frames out,
    /// whole text messages in.
    /// </summary>
    public sealed class TestWebSocket : IDisposable
    {
        private readonly TcpClient tcp;
        private readonly SslStream stream;

        private TestWebSocket(TcpClient tcp, SslStream stream)
        {
            this.tcp = tcp;
            this.stream = stream;
        }

        public static async Task<TestWebSocket> Connect(int port, string path)
        {
            var tcp = new TcpClient();
            await tcp.ConnectAsync(IPAddress.Loopback, port);
            var stream = new SslStream(tcp.GetStream(), false, (_, _, _, _) => true);
            await stream.AuthenticateAsClientAsync("127.0.0.1", null, SslProtocols.Tls12, false);
            // The key is base64 of 16 random bytes; the Sec-WebSocket-Accept reply is not checked.
            var key = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            var request = Encoding.ASCII.GetBytes($"GET {path} HTTP/1.1\r\nHost: 127.0.0.1:{port}\r\nUpgrade: websocket\r\n"
                + $"Connection: Upgrade\r\nSec-WebSocket-Key: {key}\r\nSec-WebSocket-Version: 13\r\n\r\n");
            await stream.WriteAsync(request, 0, request.Length);
            var head = new StringBuilder();
            // Reading one byte at a time stops exactly at the blank line, so no bytes of the first
            // frame are consumed.
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                head.Append((char) (await Read(stream, 1))[0]);
            }
            Assert.StartsWith("HTTP/1.1 101", head.ToString());
            return new TestWebSocket(tcp, stream);
        }

        public Task Send(string text)
        {
            var payload = Encoding.UTF8.GetBytes(text);
            // 0x81 sets the final-frame bit and the text opcode.
            var frame = new System.Collections.Generic.List<byte> { 0x81 };
            // Lengths under 126 fit in seven bits beside the mask bit; longer ones use marker 126
            // and a 16-bit big-endian length, so 300 bytes give 0xFE, 0x01, 0x2C.
            if (payload.Length < 126)
            {
                frame.Add((byte) (0x80 | payload.Length));
            }
            else
            {
                frame.AddRange(new byte[] { 0x80 | 126, (byte) (payload.Length >> 8), (byte) payload.Length });
            }
            // Client frames must be masked: four random bytes follow the length, and payload byte
            // i is XORed with mask[i % 4].
            var mask = Guid.NewGuid().ToByteArray().Take(4).ToArray();
            frame.AddRange(mask);
            frame.AddRange(payload.Select((b, i) => (byte) (b ^ mask[i % 4])));
            return stream.WriteAsync(frame.ToArray(), 0, frame.Count);
        }

        /// <summary>
        /// The next text message (pings are skipped), or a failure after ten seconds.
        /// </summary>
        public async Task<string> Receive()
        {
            var reading = ReadText();
            // If the delay finishes first the assertion fails, and the read is left running.
            Assert.Same(reading, await Task.WhenAny(reading, Task.Delay(TimeSpan.FromSeconds(10))));
            return await reading;
        }

        private async Task<string> ReadText()
        {
            var message = new System.Collections.Generic.List<byte>();
            while (true)
            {
                var header = await Read(stream, 2);
                // A seven-bit length of 126 means a 16-bit length follows, and 127 a 64-bit one,
                // both read big-endian; the payload is read with no masking key.
                long length = header[1] & 0x7F;
                if (length >= 126)
                {
                    length = (await Read(stream, length == 126 ? 2 : 8)).Aggregate(0L, (n, b) => (n << 8) | b);
                }
                var payload = await Read(stream, (int) length);
                var opcode = header[0] & 0x0F;
                // Text and continuation payloads are collected; ping and pong payloads are dropped
                // and never end the message, while any other final frame, such as a close, returns
                // what was gathered.
                if (opcode is 0x1 or 0x0) message.AddRange(payload);
                if (opcode != 0x9 && opcode != 0xA && (header[0] & 0x80) != 0) return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        private static async Task<byte[]> Read(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (var read = 0; read < count;)
            {
                var n = await stream.ReadAsync(buffer, read, count - read);
                // Zero bytes means the server closed the connection before the count was reached.
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            stream.Dispose();
            tcp.Dispose();
        }
    }
}
