using System;
using Microsoft.Http;

namespace WCFClientBase
{
    /// <summary>
    /// Thrown when the body of a service's response could not be read as the expected contract.
    /// </summary>
    public class InvalidResponseException : ServiceMethodCallFailedException
    {
        public InvalidResponseException(Uri uri, string method, HttpResponseMessage response, Exception innerException)
            : base(uri, method, "the response with HTTP status code " + response.StatusCode + " could not be read", innerException)
        {
        }
    }
}
