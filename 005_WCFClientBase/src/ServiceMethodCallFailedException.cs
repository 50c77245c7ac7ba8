using System;
using System.Globalization;

namespace WCFClientBase
{
    /// <summary>
    /// Thrown when a call to a service method failed; the base of the client's call exceptions.
    /// </summary>
    public class ServiceMethodCallFailedException : Exception
    {
        public ServiceMethodCallFailedException(Uri uri, string method, Exception innerException)
            : this(uri, method, innerException == null ? null : innerException.Message, innerException)
        {
        }

        public ServiceMethodCallFailedException(Uri uri, string method, string message, Exception innerException)
            : base(string.Format(CultureInfo.InvariantCulture, "{0} {1} failed: {2}", method, uri, message), innerException)
        {
            Uri = uri;
            Method = method;
        }

        /// <summary>
        /// Gets the address that was called.
        /// </summary>
        public Uri Uri { get; private set; }

        /// <summary>
        /// Gets the HTTP method of the call.
        /// </summary>
        public string Method { get; private set; }
    }
}
