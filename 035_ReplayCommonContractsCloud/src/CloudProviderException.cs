using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud
{
    /// <summary>
    /// Represents an exception that is thrown when a cloud provider operation fails.
    /// </summary>
    [Serializable]
    public abstract class CloudProviderException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        protected CloudProviderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        /// <param name="innerException">A nested exception that describes an original problem.</param>
        protected CloudProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudProviderException"/> class.
        /// </summary>
        /// <param name="info">
        /// Serialized object data.
        /// </param>
        /// <param name="context">
        /// Serialization context stream.
        /// </param>
        protected CloudProviderException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
        {
        }
    }
}
