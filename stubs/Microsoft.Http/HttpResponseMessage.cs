// Stand-in for the old Microsoft.Http REST client library (not served by any registry): a received response.
using System;
using System.Net;
using Microsoft.Http.Headers;

namespace Microsoft.Http
{
    /// <summary>
    /// A response: its status code, headers and body. Disposing it closes the connection's stream.
    /// </summary>
    public class HttpResponseMessage : IDisposable
    {
        private readonly HttpWebResponse _response;

        public HttpResponseMessage(HttpWebResponse response)
        {
            _response = response;
            StatusCode = response.StatusCode;
            Headers = new ResponseHeaders(response.Headers);
            Content = HttpContent.Create(response.GetResponseStream(), response.ContentType, response.ContentLength);
        }

        public HttpStatusCode StatusCode { get; private set; }

        public ResponseHeaders Headers { get; private set; }

        public HttpContent Content { get; private set; }

        public void Dispose()
        {
            Content.Dispose();
            _response.Close();
        }
    }
}
