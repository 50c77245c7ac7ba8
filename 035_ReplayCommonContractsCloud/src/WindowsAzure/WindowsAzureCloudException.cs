using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents an exception that is thrown when Windows Azure cloud operation are failed.
    /// </summary>
    [Serializable]
    public class WindowsAzureCloudException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudException"/> class.
        /// </summary>
        public WindowsAzureCloudException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        public WindowsAzureCloudException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        /// <param name="innerException">A nested exception that describes an original problem.</param>
        public WindowsAzureCloudException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAzureCloudException"/> class.
        /// </summary>
        /// <param name="info">
        /// Serialized object data.
        /// </param>
        /// <param name="context">
        /// Serialization context stream.
        /// </param>
        protected WindowsAzureCloudException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
        {
        }
    }
}
