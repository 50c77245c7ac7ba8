using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud
{
    /// <summary>
    /// Represents a cloud configuration.
    /// </summary>
    [Serializable]
    [DataContract(Name = "cloudConfiguration", Namespace = Namespaces.DataContractsNamespace)]
    [KnownType(typeof(Replay.Common.Contracts.Cloud.Amazon.AmazonCloudConfiguration))]
    [KnownType(typeof(Replay.Common.Contracts.Cloud.WindowsAzure.AzureCloudConfiguration))]
    [KnownType(typeof(Replay.Common.Contracts.Cloud.OpenStack.OpenStackCloudConfiguration))]
    [KnownType(typeof(Replay.Common.Contracts.Cloud.Google.GoogleCloudConfiguration))]
    public abstract class CloudConfiguration
    {
        /// <summary>
        /// Default buffer size.
        /// </summary>
        public const int DefaultBufferSize = 8 * 1024 * 1024; // 8MB

        /// <summary>
        /// Default size of destination file segments to be mounted.
        /// </summary>
        public const int DefaultMountBufferSize = 64 * 1024; // 64KB

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudConfiguration"/> class.
        /// </summary>
        protected CloudConfiguration()
        {
            // Subclasses set their own limits after this constructor runs, so a value assigned
            // here is only a default that a provider configuration may overwrite.
            RequestTimeout = TimeSpan.FromMinutes(5);

            // Read and write buffers start equal at 8 MB; MaxFileSizeMB is left at zero here, so
            // every provider subclass is expected to set its own upload limit.
            ReadBufferSize = WriteBufferSize = DefaultBufferSize;
            MountBufferSize = DefaultMountBufferSize;

            // Upload and download thread limits start at four each, but they use different types:
            // MaxUploadThreads is int and MaxDownloadThreads is uint, so a negative download count
            // cannot be stored.
            MaxUploadThreads = 4;
            MaxDownloadThreads = 4;
        }

        /// <summary>
        /// Node read buffer size in bytes.
        /// </summary>
        [DataMember(Name = "readBufferSize")]
        public int ReadBufferSize { get; set; }

        /// <summary>
        /// Node write buffer size in bytes.
        /// </summary>
        [DataMember(Name = "writeBufferSize")]
        public int WriteBufferSize { get; set; }

        /// <summary>
        /// Node mount buffer size.
        /// </summary>
        [DataMember(Name = "mountBufferSize")]
        public int MountBufferSize { get; set; }

        /// <summary>
        /// Request timeout.
        /// </summary>
        /// <remarks>
        /// <item>
        /// Default timeout is 5 minutes.
        /// </item>
        /// </remarks>
        [DataMember(Name = "requestTimeout")]
        public TimeSpan RequestTimeout { get; set; }

        /// <summary>
        /// Maximum file size available for upload in megabytes.
        /// </summary>
        [DataMember(Name = "maxFileSizeMB")]
        public long MaxFileSizeMB { get; set; }

        /// <summary>
        /// Maximum number of threads available for upload procedure.
        /// </summary>
        [DataMember(Name = "maxUploadThreads")]
        public int MaxUploadThreads { get; set; }

        /// <summary>
        /// Maximum number of threads available for download procedure.
        /// </summary>
        [DataMember(Name = "maxDownloadThreads")]
        public uint MaxDownloadThreads { get; set; }
    }
}
