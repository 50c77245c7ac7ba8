/*
 * Adapts System.Net.HttpListenerResponse to the IHttpListenerResponse contract. Every property get
 * and set and every method call is forwarded to the wrapped response, and the wrapper keeps no
 * state of its own. Writes such as StatusCode or ContentType take effect on the real response
 * immediately, so HttpListenerResponse's own ordering rules, such as setting headers before the
 * body is sent, apply unchanged.
 */
using System.IO;
using System.Net;
using System.Text;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Wraps the <see cref="HttpListenerResponse"/> from the underlying Http hosting mechanism.
    /// </summary>
    public class HttpListenerResponseWrapper : IHttpListenerResponse
    {
        /// <summary>
        /// This is the only state; every member acts on this response.
        /// </summary>
        private readonly HttpListenerResponse _listenerResponse;

        public HttpListenerResponseWrapper(HttpListenerResponse listenerResponse)
        {
            _listenerResponse = listenerResponse;
        }

        public int StatusCode
        {
            get { return _listenerResponse.StatusCode; }
            set { _listenerResponse.StatusCode = value; }
        }

        /// <summary>
        /// ContentLength64 and SendChunked are two ways of framing the body. Both go straight to
        /// the listener response, which decides how they interact.
        /// </summary>
        public long ContentLength64
        {
            get { return _listenerResponse.ContentLength64; }
            set { _listenerResponse.ContentLength64 = value; }
        }

        public string ContentType
        {
            get { return _listenerResponse.ContentType; }
            set { _listenerResponse.ContentType = value; }
        }

        public WebHeaderCollection Headers
        {
            get { return _listenerResponse.Headers; }
        }

        public Stream OutputStream
        {
            get { return _listenerResponse.OutputStream; }
        }

        public string StatusDescription
        {
            get { return _listenerResponse.StatusDescription; }
            set { _listenerResponse.StatusDescription = value; }
        }

        public Encoding ContentEncoding
        {
            get { return _listenerResponse.ContentEncoding; }
            set { _listenerResponse.ContentEncoding = value; }
        }

        public bool SendChunked
        {
            get { return _listenerResponse.SendChunked; }
            set { _listenerResponse.SendChunked = value; }
        }

        public void Redirect(string url)
        {
            _listenerResponse.Redirect(url);
        }

        /// <summary>
        /// Close sends the response and releases it, while Abort drops the connection without
        /// completing the response. After either call, the wrapped response should not be used
        /// again.
        /// </summary>
        public void Close()
        {
            _listenerResponse.Close();
        }

        public void Abort()
        {
            _listenerResponse.Abort();
        }
    }
}
