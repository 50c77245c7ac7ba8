using System;
using Microsoft.Http;

namespace WCFClientBase
{
    /// <summary>
    /// Thrown when a service refused a call for want of valid credentials (HTTP 401).
    /// </summary>
    public class HttpUnauthorizedRequestException : ServiceMethodCallFailedException
    {
        public HttpUnauthorizedRequestException(Uri uri, string method, HttpResponseMessage response)
            : base(uri, method, "HTTP status code " + response.StatusCode, null)
        {
        }
    }
}
