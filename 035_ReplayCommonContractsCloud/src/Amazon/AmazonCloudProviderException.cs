/*
 * Reports a failed Amazon operation as a CloudProviderException through the usual four
 * constructors, including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Amazon
{
    [Serializable]
    public class AmazonCloudProviderException : CloudProviderException
    {
        /// <summary>
        /// Without arguments, the exception carries this fixed generic message rather than the
        /// framework default.
        /// </summary>
        public AmazonCloudProviderException() : base("An operation with Amazon has failed.")
        {
        }

        public AmazonCloudProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public AmazonCloudProviderException(string message) : base(message)
        {
        }

        /// <summary>
        /// Lets runtime serialization rebuild the exception; it passes info and context straight to
        /// the base.
        /// </summary>
        protected AmazonCloudProviderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
