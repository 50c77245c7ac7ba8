// Stand-in for the old Microsoft.Http REST client library (not served by any registry): a request to send.
using System;

namespace Microsoft.Http
{
    /// <summary>
    /// A request: its method, address and optional body.
    /// </summary>
    public class HttpRequestMessage : IDisposable
    {
        public HttpRequestMessage(string method, Uri uri)
            : this(method, uri, null)
        {
        }

        public HttpRequestMessage(string method, Uri uri, HttpContent content)
        {
            Method = method;
            Uri = uri;
            Content = content;
        }

        public string Method { get; private set; }

        public Uri Uri { get; private set; }

        public HttpContent Content { get; private set; }

        public void Dispose()
        {
            if (Content != null)
            {
                Content.Dispose();
            }
        }
    }
}
