using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    /// <summary>
    /// Archive settings.
    /// </summary>
    [Serializable]
    [DataContract(Name = "archiveConfiguration", Namespace = ReplayConstants.DataContractNamespace)]
    public class ArchiveConfiguration
    {
        // 20971520
        private const int DefaultMaxDedupeCacheRecords = 20971520;
        /// <summary>
        /// Defaults applied by the constructor. The dedupe cache default of 20971520 records at 24
        /// bytes each comes to 480MB, per the property comment.
        /// </summary>
        private const int DefaultCollectionDeepSize = 2;
        private const int DefaultQueueSize = 2048;
        /// <summary>
        /// 1024 * 100 = 102400 entries read per batch during import.
        /// </summary>
        private const int DefaultNumberOfEntriesToReadAtOnceForO3EImport = 1024 * 100;
        /// <summary>
        /// This is an instance field, not a const, because it depends on the machine: on 4 cores it
        /// gives 4, and on 16 cores it is capped at 8.
        /// </summary>
        private readonly int _defaultNumberOfWriterThreadsForO3EImport = Math.Min(Environment.ProcessorCount, 8);

        public ArchiveConfiguration()
        {
            QueueSize = DefaultQueueSize;
            MaxDedupeCacheRecords = DefaultMaxDedupeCacheRecords;
            CollectionDeepSize = DefaultCollectionDeepSize;
            NumberOfWriterThreadsForO3EImport = _defaultNumberOfWriterThreadsForO3EImport;
            NumberOfEntriesToReadAtOnceForO3EImport = DefaultNumberOfEntriesToReadAtOnceForO3EImport;
            // The default network timeout for the export and import service is five minutes.
            NetworkTimeout = TimeSpan.FromMinutes(5);
        }

        /// <summary>
        /// Maximum number of tasks to keep in the queue on the client
        /// to be processed by the ExportO3EService
        /// </summary>
        [DataMember(Name = "queueSize")]
        public int QueueSize { get; set; }

        /// <summary>
        /// Maximum number of checksums to keep in the memory storage
        /// used for chunk deduplication while importing optimized for export data.
        /// Every checksum takes 24 bytes.
        /// 20971520 - 480MB for 6TB uniq chunks.
        /// </summary>
        [DataMember(Name = "maxDedupeCacheRecords")]
        public int MaxDedupeCacheRecords { get; set; }


        [DataMember(Name = "collectionDeepSize")]
        public int CollectionDeepSize { get; set; }
        

        /// <summary>
        /// Number of concurrent writer threads.
        /// </summary>
        [DataMember(Name = "numberOfWriterThreadsForO3EImport")]
        public int NumberOfWriterThreadsForO3EImport { get; set; }

        [DataMember (Name = "numberOfEntriesToReadAtOnceForO3EImport")]
        public int NumberOfEntriesToReadAtOnceForO3EImport { get; set; }

        /// <summary>
        /// Network timeout for export/import service.
        /// </summary>
        [DataMember(Name = "networkTimeout")]
        public TimeSpan NetworkTimeout { get; set; }
    }
}
