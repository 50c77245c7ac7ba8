using System;
using System.Runtime.Serialization;

namespace WCFClientBase
{
    /// <summary>
    /// The fault that a service returns to its clients in place of an exception.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServerError
    {
        /// <summary>
        /// Creates an empty error, as read from a response body.
        /// </summary>
        public ServerError()
        {
        }

        /// <summary>
        /// Creates the error for an exception thrown by the service.
        /// </summary>
        public ServerError(Exception exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            Message = exception.Message;
            Detail = exception.ToString();
            ServerException = new EncapsulatedException(exception);
        }

        /// <summary>
        /// Gets or sets the message shown to the user.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the details of the error.
        /// </summary>
        [DataMember]
        public string Detail { get; set; }

        /// <summary>
        /// Gets or sets the exception thrown by the service.
        /// </summary>
        [DataMember]
        public EncapsulatedException ServerException { get; set; }
    }
}
