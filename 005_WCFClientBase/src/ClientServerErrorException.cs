using System;

namespace WCFClientBase
{
    /// <summary>
    /// Thrown when a service answered a call with a <see cref="ServerError" />; the service's
    /// exception is the inner exception.
    /// </summary>
    public class ClientServerErrorException : ServiceMethodCallFailedException
    {
        public ClientServerErrorException(Uri uri, string method, ServerError serverError)
            : base(uri, method, serverError.Message, serverError.ServerException == null ? null : serverError.ServerException.Exception)
        {
            ServerError = serverError;
        }

        /// <summary>
        /// Gets the error that the service returned.
        /// </summary>
        public ServerError ServerError { get; private set; }
    }
}
