// Stand-in for the EmbedIO web server library (not served for net48): the buffered response. The body is kept in
// memory and written with a Content-Length when the request's handling ends. The first body write (SendDataAsync,
// OpenResponseStream, OutputStream) fixes status and headers; the response is complete once SendDataAsync ran or
// the body stream was disposed, and later writes are discarded.
using System;
using System.Collections.Specialized;
using System.IO;

namespace EmbedIO.Internal
{
    internal sealed class HttpResponseImpl : IHttpResponse
    {
        private readonly object _sync = new object();
        private readonly MemoryStream _body = new MemoryStream();
        private int _statusCode = 200;
        private string _contentType;
        private ResponseBodyStream _outputStream;

        public int StatusCode
        {
            get => _statusCode;
            set
            {
                if (!IsStarted) _statusCode = value;
            }
        }

        public NameValueCollection Headers { get; } = new NameValueCollection(StringComparer.OrdinalIgnoreCase);

        public string ContentType
        {
            get => _contentType;
            set
            {
                if (!IsStarted) _contentType = value;
            }
        }

        public Stream OutputStream => _outputStream ??= new ResponseBodyStream(this);

        /// <summary>A body write began: status and headers are fixed.</summary>
        public bool IsStarted { get; private set; }

        /// <summary>The body is final: further writes are discarded.</summary>
        public bool IsCompleted { get; private set; }

        /// <summary>Status, headers and content type as fixed when the body began (or now, if it has not).</summary>
        public int SentStatusCode { get; private set; }

        public NameValueCollection SentHeaders { get; private set; }

        public string SentContentType { get; private set; }

        public void Start()
        {
            lock (_sync)
            {
                if (IsStarted) return;
                IsStarted = true;
                SentStatusCode = _statusCode;
                SentContentType = _contentType;
                SentHeaders = new NameValueCollection(StringComparer.OrdinalIgnoreCase) { Headers };
            }
        }

        public void Append(byte[] buffer, int offset, int count)
        {
            lock (_sync)
            {
                if (IsCompleted) return;
                Start();
                _body.Write(buffer, offset, count);
            }
        }

        public void Complete()
        {
            lock (_sync)
            {
                Start();
                IsCompleted = true;
            }
        }

        /// <summary>Replaces the whole body and completes the response, unless a body was already begun.</summary>
        public bool TrySend(string contentType, byte[] body)
        {
            lock (_sync)
            {
                if (IsStarted) return false;
                _contentType = contentType;
                Start();
                _body.Write(body, 0, body.Length);
                IsCompleted = true;
                return true;
            }
        }

        /// <summary>The body stream for OpenResponseStream; Stream.Null when a body was already begun.</summary>
        public Stream OpenBodyStream()
        {
            lock (_sync)
            {
                if (IsStarted) return Stream.Null;
                Start();
                return new ResponseBodyStream(this);
            }
        }

        public byte[] GetBodyBuffer(out int length)
        {
            lock (_sync)
            {
                length = (int)_body.Length;
                return _body.GetBuffer();
            }
        }

        /// <summary>Write-only stream appending to the buffered body; disposing it completes the response.</summary>
        private sealed class ResponseBodyStream : Stream
        {
            private readonly HttpResponseImpl _response;
            private long _written;

            public ResponseBodyStream(HttpResponseImpl response) => _response = response;

            public override bool CanRead => false;

            public override bool CanSeek => false;

            public override bool CanWrite => true;

            public override long Length => _written;

            public override long Position
            {
                get => _written;
                set => throw new NotSupportedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                _response.Append(buffer, offset, count);
                _written += count;
            }

            public override void Flush()
            {
            }

            public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();

            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

            public override void SetLength(long value) => throw new NotSupportedException();

            protected override void Dispose(bool disposing)
            {
                if (disposing) _response.Complete();
                base.Dispose(disposing);
            }
        }
    }
}
