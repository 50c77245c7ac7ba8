/*
 * Holds Amazon-specific cloud settings, adding a streaming timeout and the multipart chunk sizes
 * for S3 and Glacier to the shared cloud configuration, all serialized under data-contract names.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Amazon
{
    [DataContract(Name = "amazonCloudConfiguration", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class AmazonCloudConfiguration : CloudConfiguration
    {
        /// <summary>
        /// Defaults are a five-hour streaming timeout, 50 MB S3 parts and 32 MB Glacier parts;
        /// GlacierMaxFileSizeMB stays at 0.
        /// </summary>
        public AmazonCloudConfiguration()
        {
            StreamingTimeout = TimeSpan.FromHours(5);
            AmazonS3PartSizeMB = 50;
            AmazonGlacierPartSizeMB = 32;
        }
        [DataMember(Name = "streamingTimeout")]
        public TimeSpan StreamingTimeout { get; set; }

        [DataMember(Name = "amazonS3PartSizeMB")]
        public int AmazonS3PartSizeMB { get; set; }

        [DataMember(Name = "amazonGlacierPartSizeMB")]
        public int AmazonGlacierPartSizeMB { get; set; }

        [DataMember(Name = "glacierMaxFileSizeMB")]
        public long GlacierMaxFileSizeMB { get; set; }
    }
}
