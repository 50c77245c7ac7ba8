// Stand-in for the old Microsoft.Http REST client library (not served by any registry): the headers of a response.
using System.Net;

namespace Microsoft.Http.Headers
{
    /// <summary>
    /// Response headers by name; a missing header reads as null.
    /// </summary>
    public class ResponseHeaders
    {
        private readonly WebHeaderCollection _headers;

        public ResponseHeaders(WebHeaderCollection headers)
        {
            _headers = headers;
        }

        public string this[string name]
        {
            get { return _headers[name]; }
        }
    }
}
