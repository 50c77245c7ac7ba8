/*
 * Tuning and location settings for the repository service: thread counts, dedupe cache size and
 * persist timing, feature flags, and metadata and cache folders. The constructor supplies defaults
 * only for instances made in code, because data contract deserialization does not run it. Members
 * missing from a payload therefore come out as zero, false or null.
 */
#region

using System;
using System.IO;
using System.Runtime.Serialization;

#endregion

namespace Replay.Core.Contracts.Repositories
{
    [Serializable]
    [DataContract(Name = "reposServiceConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RepositoryServiceConfiguration
    {
        public RepositoryServiceConfiguration()
        {
            PipelineDriverThreads = 1;

            PersistCacheMinimumMinutes = 15;
            PersistCacheMinutes = 60;
            CacheChangeThreshold = 500;

            CompressorThreads = 0;
            EnableFreeList = true;

            EnableMemoryMappedIo = false;
            // The long suffix makes the product, 1,610,612,736 bytes, a long before it is stored
            // in the unsigned field.
            DedupeCacheSize = 1536 * 1024 * 1024L; // 1.5 GB

            FlushDeleteIndexInterval = 1024 * 1024 * 8; // 8MB

            // The folder sits under the machine-wide application data folder, which can differ per
            // machine. The four paths below are resolved on whichever machine builds the instance.
            var repositoryMetadataFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"RalriDor\RepositoryMetaData");
            IntegrityCheckMetadataPath = Path.Combine(repositoryMetadataFolder, "IntegrityCheckMetadta");
            CacheMetadataPath = Path.Combine(repositoryMetadataFolder, "CacheMetadata");
            PrimaryCachePath = Path.Combine(repositoryMetadataFolder, "PrimaryCache");
            SecondaryCachePath = Path.Combine(repositoryMetadataFolder, "SecondaryCache");

            IndexFileDeletionThreads = 1;
            // NAS index file deletion defaults to four threads, against one thread for other index
            // file deletion.
            NasIndexFileDeletionThreads = 4;
        }

        [DataMember(Name = "integrityCheckMetadataPath")]
        public string IntegrityCheckMetadataPath { get; set; }

        [DataMember(Name = "cacheMetadataPath")]
        public string CacheMetadataPath { get; set; }

        [DataMember(Name = "primaryCachePath")]
        public string PrimaryCachePath { get; set; }

        [DataMember(Name = "secondaryCachePath")]
        public string SecondaryCachePath { get; set; }

        [DataMember(Name = "dedupeCachePersistMinutes")]
        public int PersistCacheMinutes { get; set; }

        [DataMember(Name = "dedupeCachePersistMinimumMinutes")]
        public int PersistCacheMinimumMinutes { get; set; }

        [DataMember(Name = "cacheChangeThreshold")]
        public uint CacheChangeThreshold { get; set; }

        [DataMember(Name = "pipelineDriverThreads")]
        public int PipelineDriverThreads { get; set; }

        [DataMember(Name = "compressorThreads")]
        public int CompressorThreads { get; set; }

        [DataMember(Name = "enableFreeList")]
        public bool EnableFreeList { get; set; }

        [DataMember(Name = "enableMemoryMappedIo")]
        public bool EnableMemoryMappedIo { get; set; }

        [DataMember(Name = "dedupeCacheSize")]
        public ulong DedupeCacheSize { get; set; }

        /// <summary>
        /// The constructor gives ClearDuplicates no default, so it starts false.
        /// </summary>
        [DataMember(Name = "clearDuplicates")]
        public bool ClearDuplicates { get; set; }

        [DataMember(Name = "flushDeleteIndexInterval")]
        public ulong FlushDeleteIndexInterval { get; set; }

        [DataMember(Name = "indexFileDeletionThreads")]
        public uint IndexFileDeletionThreads { get; set; }

        [DataMember(Name = "nasIndexFileDeletionThreads")]
        public uint NasIndexFileDeletionThreads { get; set; }
    }
}
