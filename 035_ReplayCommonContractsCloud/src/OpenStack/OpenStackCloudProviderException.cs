using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.OpenStack
{
    /// <summary>
    /// Represents an exception that is thrown when OpenStack operation are failed.
    /// </summary>
    [Serializable]
    public class OpenStackCloudProviderException : CloudProviderException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenStackCloudProviderException"/> class.
        /// </summary>
        public OpenStackCloudProviderException()
            : base("An operation with OpenStack has failed.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenStackCloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        public OpenStackCloudProviderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenStackCloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        /// <param name="innerException">A nested exception that describes an original problem.</param>
        public OpenStackCloudProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenStackCloudProviderException"/> class.
        /// </summary>
        /// <param name="info">
        /// Serialized object data.
        /// </param>
        /// <param name="context">
        /// Serialization context stream.
        /// </param>
        protected OpenStackCloudProviderException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
        {
        }
    }
}
