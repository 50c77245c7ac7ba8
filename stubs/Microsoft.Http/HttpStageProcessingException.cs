// Stand-in for the old Microsoft.Http REST client library (not served by any registry): the failure of a request's transport.
using System;

namespace Microsoft.Http
{
    /// <summary>
    /// Thrown when a request could not be sent or its response could not be received; the
    /// transport's exception is the inner exception.
    /// </summary>
    [Serializable]
    public class HttpStageProcessingException : Exception
    {
        public HttpStageProcessingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
