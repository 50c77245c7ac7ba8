using System;
using System.IO;
using Microsoft.Http;

namespace WCFClientBase
{
    /// <summary>
    /// The body stream of a response, handed to the caller; closing it disposes the response too.
    /// </summary>
    public class StreamWrapper : Stream
    {
        private readonly Stream _stream;
        private HttpResponseMessage _response;

        public StreamWrapper(Stream stream, HttpResponseMessage response)
        {
            _stream = stream;
            _response = response;
        }

        public override bool CanRead
        {
            get { return _stream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return _stream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return _stream.CanWrite; }
        }

        public override long Length
        {
            get { return _stream.Length; }
        }

        public override long Position
        {
            get { return _stream.Position; }
            set { _stream.Position = value; }
        }

        public override void Flush()
        {
            _stream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _stream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _stream.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _response != null)
            {
                _stream.Dispose();
                _response.Dispose();
                _response = null;
            }

            base.Dispose(disposing);
        }
    }
}
