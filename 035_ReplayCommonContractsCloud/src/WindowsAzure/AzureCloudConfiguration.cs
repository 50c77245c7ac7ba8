using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents a configuration that provides access to the WindowsAzure cloud platform.
    /// </summary>
    [Serializable]
    [DataContract(Name = "azureCloudConfiguration", Namespace = Namespaces.DataContractsNamespace)]
    public class AzureCloudConfiguration : CloudConfiguration
    {
        /// <summary>
        /// Maximum file size available for upload in megabytes.
        /// </summary>
        private const long MaxFileSizeAzureLimitMB = 4864000;

        public AzureCloudConfiguration()
        {
            // This overrides the base 8 MB default for both buffers.
            ReadBufferSize = WriteBufferSize = 4 * 1024 * 1024; // 4MB (Azure limit)

            LargeObjectSegmentSize = 50 * 1024 * 1024; // 50MB (Azure limit)

            // Worked value: 50 MB × 50000 blocks = 2500000 MB, which is below 4864000, so Min
            // yields 2500000. The limit is computed once, so changing the segment size afterwards
            // does not update it.
            MaxFileSizeMB = Math.Min(LargeObjectSegmentSize / 1024 / 1024 * 50000 /* Azure service limitation */, MaxFileSizeAzureLimitMB);
        }

        /// <summary>
        /// A size of a BLOB block.
        /// </summary>
        /// <remarks>
        /// <item>
        /// Represents a size of a large object that is uploaded to Azure storage.
        /// </item>
        /// </remarks>
        [DataMember(Name = "largeObjectSegmentSize")]
        public long LargeObjectSegmentSize { get; set; }
    }
}
