// Stand-in for the MonoListener HTTP listener library (not served by any registry): hands on to System.Net.HttpListenerResponse.
using System.IO;
using System.Net;
using System.Text;

namespace MonoListener
{
    public sealed class HttpListenerResponse
    {
        private readonly System.Net.HttpListenerResponse _response;

        public HttpListenerResponse(System.Net.HttpListenerResponse response)
        {
            _response = response;
        }

        public int StatusCode
        {
            get { return _response.StatusCode; }
            set { _response.StatusCode = value; }
        }

        public long ContentLength64
        {
            get { return _response.ContentLength64; }
            set { _response.ContentLength64 = value; }
        }

        public string ContentType
        {
            get { return _response.ContentType; }
            set { _response.ContentType = value; }
        }

        public string StatusDescription
        {
            get { return _response.StatusDescription; }
            set { _response.StatusDescription = value; }
        }

        public bool SendChunked
        {
            get { return _response.SendChunked; }
            set { _response.SendChunked = value; }
        }

        public Encoding ContentEncoding
        {
            get { return _response.ContentEncoding; }
            set { _response.ContentEncoding = value; }
        }

        public WebHeaderCollection Headers => _response.Headers;

        public Stream OutputStream => _response.OutputStream;

        public void Redirect(string url)
        {
            _response.Redirect(url);
        }

        public void Close()
        {
            _response.Close();
        }

        public void Abort()
        {
            _response.Abort();
        }
    }
}
