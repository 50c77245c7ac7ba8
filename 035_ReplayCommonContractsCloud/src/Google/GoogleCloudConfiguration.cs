using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Google
{
    /// <summary>
    /// Represents a configuration that provides access to the Google cloud platform.
    /// </summary>
    [Serializable]
    [DataContract(Name = "googleCloudConfiguration", Namespace = Namespaces.DataContractsNamespace)]
    public class GoogleCloudConfiguration : CloudConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleCloudConfiguration"/> class.
        /// </summary>
        public GoogleCloudConfiguration()
        {
            // MaxFileSizeMB is in megabytes, so 1 × 1024 × 1024 MB equals 1 TB. Google keeps the
            // base 8 MB buffers and the five-minute timeout.
            MaxFileSizeMB = 1 * 1024 * 1024; // 1TB
        }
    }

    /// <summary>
    /// Represents an exception that is thrown when Google operation are failed.
    /// </summary>
    [Serializable]
    public class GoogleCloudProviderException : CloudProviderException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleCloudProviderException"/> class.
        /// </summary>
        public GoogleCloudProviderException()
            : base("An operation with Google has failed.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleCloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        public GoogleCloudProviderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleCloudProviderException"/> class.
        /// </summary>
        /// <param name="message">An error message.</param>
        /// <param name="innerException">A nested exception that describes an original problem.</param>
        public GoogleCloudProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleCloudProviderException"/> class.
        /// </summary>
        /// <param name="info">
        /// Serialized object data.
        /// </param>
        /// <param name="context">
        /// Serialization context stream.
        /// </param>
        protected GoogleCloudProviderException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
        {
        }
    }
}
