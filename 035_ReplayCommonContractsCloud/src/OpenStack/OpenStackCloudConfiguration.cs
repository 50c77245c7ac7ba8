using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.OpenStack
{
    /// <summary>
    /// Represents a configuration that provides access to the OpenStack cloud platform.
    /// </summary>
    [Serializable]
    [DataContract(Name = "openStackCloudConfiguration", Namespace = Namespaces.DataContractsNamespace)]
    public class OpenStackCloudConfiguration : CloudConfiguration
    {
        public OpenStackCloudConfiguration()
        {
            // Five hours allows for streaming large segments, which can run far past the base
            // five-minute RequestTimeout.
            StreamingTimeout = TimeSpan.FromHours(5);

            // The segment size is 1 GiB, and it is a long, so the multiplication on the next line
            // does not overflow int.
            LargeObjectSegmentSize = 1024 * 1024 * 1024; // 1024MB
            MaxSegmentBufferCapacity = 4;
            
            // Worked value: 1073741824 × 1000 / 1024 / 1024 = 1024000 MB. The limit is derived
            // from the segment size at construction, so changing LargeObjectSegmentSize later does
            // not update it.
            MaxFileSizeMB = LargeObjectSegmentSize * 1000 /* Dataset limit */ / 1024 / 1024;
        }

        /// <summary>
        /// Streaming timeout that is used to download and upload manifest and segments.
        /// </summary>
        /// <remarks>
        /// <item>
        /// This value descripes how long the service will wait for data to be uploaded or downloaded.
        /// </item>
        /// </remarks>
        [DataMember(Name = "streamingTimeout")]
        public TimeSpan StreamingTimeout { get; set; }

        /// <summary>
        /// A size of a segment.
        /// </summary>
        /// <remarks>
        /// <item>
        /// Represents a size of a large object that is uploaded to the OpenStack storage.
        /// </item>
        /// </remarks>
        [DataMember(Name = "largeObjectSegmentSize")]
        public long LargeObjectSegmentSize { get; set; }

        /// <summary>
        /// Maximum recovery version backup chain download segments buffer capacity.
        /// </summary>
        /// <remarks>
        /// <item>
        /// Default value is 4.
        /// </item>
        /// </remarks>
        [DataMember(Name = "maxSegmentBufferCapacity")]
        public int MaxSegmentBufferCapacity { get; set; }
    }
}
