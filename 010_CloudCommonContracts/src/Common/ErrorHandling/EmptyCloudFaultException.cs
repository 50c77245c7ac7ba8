/*
 * An exception derived from CloudException that CloudFault returns from its Exception property
 * when a fault arrives with no serialized exception payload.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.ErrorHandling
{
    [Serializable]
    public class EmptyCloudFaultException : CloudException
    {
        public EmptyCloudFaultException()
        {
        }

        public EmptyCloudFaultException(string message) : base(message)
        {
        }

        public EmptyCloudFaultException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild the exception during serialization.
        /// </summary>
        protected EmptyCloudFaultException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
