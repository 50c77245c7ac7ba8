using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents an exception that is thrown when Windows Azure operation are failed.
    /// </summary>
    [Serializable]
    public class WindowsAzureCloudProviderException : CloudProviderException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudProviderException"/> class.
        /// </summary>
        public WindowsAzureCloudProviderException()
            : base("An operation with Windows Azure has failed.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        public WindowsAzureCloudProviderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        /// <param name="innerException">A nested exception that describes an original problem.</param>
        public WindowsAzureCloudProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudProviderException"/> class.
        /// </summary>
        /// <param name="info">
        /// Serialized object data.
        /// </param>
        /// <param name="context">
        /// Serialization context stream.
        /// </param>
        protected WindowsAzureCloudProviderException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
        {
        }
    }
}
