/*
 * An exception derived from CloudException. CloudFault stores one in place of an exception the
 * binary formatter cannot serialize, and returns one when a fault payload cannot be deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.ErrorHandling
{
    [Serializable]
    public class CloudFaultSerializationException : CloudException
    {
        public CloudFaultSerializationException()
        {
        }

        public CloudFaultSerializationException(string message)
            : base(message)
        {
        }

        public CloudFaultSerializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected CloudFaultSerializationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
