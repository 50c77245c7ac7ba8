using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Class that stores configuration execution queue sizes.
    /// </summary>
    [Serializable]
    [DataContract(Name = "configurationExecutionQueueSizes", Namespace = "http://contracts.example/management/api/2010/05")]
    public class NasConfigurationExecutionQueueSizes
    {
        /// <summary>
        /// Gets or sets configuration execution queue size for DataProcessing operations.
        /// </summary>
        [DataMember(Name = "dataProcessing")]
        public uint DataProcessing { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for DataReadingMain operations.
        /// </summary>
        [DataMember(Name = "dataReadingMain")]
        public uint DataReadingMain { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for DataReadingDsIo operations.
        /// </summary>
        [DataMember(Name = "dataReadingDsIo")]
        public uint DataReadingDsIo { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for DedupeCache operations.
        /// </summary>
        [DataMember(Name = "dedupeCache")]
        public uint DedupeCache { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for DataWriting operations.
        /// </summary>
        [DataMember(Name = "dataWriting")]
        public uint DataWriting { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for InlineLogProcessingMain operations.
        /// </summary>
        [DataMember(Name = "inlineLogProcessingMain")]
        public uint InlineLogProcessingMain { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for InlineLogProcessingDsIo operations.
        /// </summary>
        [DataMember(Name = "inlineLogProcessingDsIo")]
        public uint InlineLogProcessingDsIo { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for WriteRefCountLogs operations.
        /// </summary>
        [DataMember(Name = "writeRefCountLogs")]
        public uint WriteRefCountLogs { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for MigrateDedupeCacheMain operations.
        /// </summary>
        [DataMember(Name = "migrateDedupeCacheMain")]
        public uint MigrateDedupeCacheMain { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for SimpleFileIo operations.
        /// </summary>
        [DataMember(Name = "simpleFileIo")]
        public uint SimpleFileIo { get; set; }

        /// <summary>
        /// Gets or sets configuration execution queue size for DedupedFileIo operations.
        /// </summary>
        [DataMember(Name = "dedupedFileIo")]
        public uint DedupedFileIo { get; set; }
    }
}
