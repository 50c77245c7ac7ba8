// Stand-in for the old Microsoft.Http REST client library (not served by any registry): the body of a request or a response.
using System;
using System.IO;
using System.Text;

namespace Microsoft.Http
{
    /// <summary>
    /// A body: bytes held in memory, or the stream of a response until it is buffered.
    /// </summary>
    public class HttpContent : IDisposable
    {
        private byte[] _buffer;
        private Stream _stream;
        private readonly long _length;

        private HttpContent(byte[] buffer, Stream stream, string contentType, long length)
        {
            _buffer = buffer;
            _stream = stream;
            ContentType = contentType;
            _length = length;
        }

        /// <summary>
        /// Gets the media type of the body, or null.
        /// </summary>
        public string ContentType { get; private set; }

        public static HttpContent Create(string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            return new HttpContent(bytes, null, "text/plain; charset=utf-8", bytes.Length);
        }

        public static HttpContent CreateEmpty()
        {
            return new HttpContent(new byte[0], null, null, 0);
        }

        public static HttpContent Create(byte[] bytes, string contentType)
        {
            return new HttpContent(bytes, null, contentType, bytes.Length);
        }

        public static HttpContent Create(Stream stream, string contentType, long length)
        {
            return new HttpContent(null, stream, string.IsNullOrEmpty(contentType) ? null : contentType, length);
        }

        public bool HasLength()
        {
            return _buffer != null || _length >= 0;
        }

        public long GetLength()
        {
            return _buffer != null ? _buffer.Length : _length;
        }

        /// <summary>
        /// Reads the whole body into memory, so that it can be read more than once.
        /// </summary>
        public void LoadIntoBuffer()
        {
            if (_buffer != null)
            {
                return;
            }

            using (var memory = new MemoryStream())
            {
                if (_stream != null)
                {
                    _stream.CopyTo(memory);
                    _stream.Dispose();
                    _stream = null;
                }

                _buffer = memory.ToArray();
            }
        }

        /// <summary>
        /// Gets the body as a stream; an unbuffered response body can be read only once.
        /// </summary>
        public Stream ReadAsStream()
        {
            if (_buffer != null)
            {
                return new MemoryStream(_buffer, false);
            }

            if (_stream == null)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            return _stream;
        }

        public string ReadAsString()
        {
            LoadIntoBuffer();
            return GetEncoding().GetString(_buffer);
        }

        public void Dispose()
        {
            if (_stream != null)
            {
                _stream.Dispose();
                _stream = null;
            }
        }

        private Encoding GetEncoding()
        {
            const string charset = "charset=";
            var index = ContentType == null ? -1 : ContentType.IndexOf(charset, StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                try
                {
                    return Encoding.GetEncoding(ContentType.Substring(index + charset.Length).Split(';')[0].Trim().Trim('"'));
                }
                catch (ArgumentException)
                {
                }
            }

            return Encoding.UTF8;
        }
    }
}
