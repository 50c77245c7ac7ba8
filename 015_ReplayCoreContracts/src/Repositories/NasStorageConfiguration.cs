namespace Replay.Core.Contracts.Repositories
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;

    using Resources;

    [GeneratedCode("This is not a generated code, but using this attribute is the easiest way to suppress code analysis from finding a lot of 'misspelled' words in this class", "N/A")]
    [Serializable]
    [DataContract(Name = "storageConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NasStorageConfiguration : ICloneable
    {
        [DataMember(Name = "dataDirectory")]
        public string DataDirectory { get; set; }

        [DataMember(Name = "prefersSingleLargeRead")]
        public bool PrefersSingleLargeRead { get; set; }

        [DataMember(Name = "runningInSingleInstanceMode")]
        public bool RunningInSingleInstanceMode { get; set; }

        [DataMember(Name = "checkDatastoresAfterCompaction")]
        public bool CheckDatastoresAfterCompaction { get; set; }

        [DataMember(Name = "generatingRefCountLogsEnabled")]
        public bool GeneratingRefCountLogsEnabled { get; set; }

        [DataMember(Name = "deferredDatastoreCompactionEnabled")]
        public bool DeferredDatastoreCompactionEnabled { get; set; }

        [DataMember(Name = "startCrashPointManagerListener")]
        public bool StartCrashPointManagerListener { get; set; }

        [DataMember(Name = "startInterInstanceListener")]
        public bool StartInterInstanceListener { get; set; }

        [DataMember(Name = "datastoreMaxSize")]
        public uint DatastoreMaxSize { get; set; }

        [DataMember(Name = "logLevel")]
        public uint LogLevel { get; set; }

        [DataMember(Name = "maxActiveDatastores")]
        public uint MaxActiveDatastores { get; set; }

        [DataMember(Name = "datastoreMaxBlockSize")]
        public uint DatastoreMaxBlockSize { get; set; }

        [DataMember(Name = "datastoreMetadataCacheSize")]
        public uint DatastoreMetadataCacheSize { get; set; }

        [DataMember(Name = "datastoreMetadataCacheMaxSizeInBytes")]
        public ulong DatastoreMetadataCacheMaxSizeInBytes { get; set; }

        [DataMember(Name = "refCountLogsLocationType")]
        public uint RefCountLogsLocationType { get; set; }

        [DataMember(Name = "datastoresStorageType")]
        public uint DatastoresStorageType { get; set; }

        [DataMember(Name = "crashPointsManagerPort")]
        public uint CrashPointsManagerPort { get; set; }

        [DataMember(Name = "fileSystemObjectsRegistryType")]
        public uint FileSystemObjectsRegistryType { get; set; }

        [DataMember(Name = "ioServiceThreadsCount")]
        public uint IoServiceThreadsCount { get; set; }

        [DataMember(Name = "datastoreParallelWriteThreads")]
        public ushort DatastoreParallelWriteThreads { get; set; }

        [DataMember(Name = "storageAccountId")]
        public Guid StorageAccountId { get; set; }

        [DataMember(Name = "metadataAccount")]
        public string MetadataAccount { get; set; }

        [DataMember(Name = "miscAccount")]
        public string MiscAccount { get; set; }

        [DataMember(Name = "storageAccounts")]
        public System.Collections.ObjectModel.Collection<NasStorageAccount> StorageAccounts { get; set; }

        [DataMember(Name = "localLogFilePath")]
        public string LocalLogFilePath { get; set; }

        [DataMember(Name = "lockServiceLogFilePath")]
        public string LockServiceLogFilePath { get; set; }

        [DataMember(Name = "referenceCountLogsStoragePath")]
        public string ReferenceCountLogsStoragePath { get; set; }

        [DataMember(Name = "crashPointsManagerLogPath")]
        public string CrashPointsManagerLogPath { get; set; }

        [DataMember(Name = "memoryDumpsDirectoryPath")]
        public string MemoryDumpsDirectoryPath { get; set; }

        [DataMember(Name = "statisticsStoragePath")]
        public string StatisticsStoragePath { get; set; }

        [DataMember(Name = "activeDatastoresStoragePath")]
        public string ActiveDatastoresStoragePath { get; set; }

        [DataMember(Name = "datastoreMetadataCacheStoragePath")]
        public string DatastoreMetadataCacheStoragePath { get; set; }

        [DataMember(Name = "simpleFilesLocation")]
        public string SimpleFilesLocation { get; set; }

        [DataMember(Name = "simpleFilesTempLocalLocation")]
        public string SimpleFilesTempLocalLocation { get; set; }

        [DataMember(Name = "dedupedFilesLocation")]
        public string DedupedFilesLocation { get; set; }

        [DataMember(Name = "registryDbLocation")]
        public string RegistryDbLocation { get; set; }

        [DataMember(Name = "instanceInfoDbPath")]
        public string InstanceInfoDbPath { get; set; }

        [DataMember(Name = "eventsDbPath")]
        public string EventsDbPath { get; set; }

        [DataMember(Name = "compactionQueueDbLocation")]
        public string CompactionQueueDbLocation { get; set; }

        [DataMember(Name = "executionQueueSizesConfiguration")]
        public NasConfigurationExecutionQueueSizes ExecutionQueueSizesConfiguration { get; set; }

        [DataMember(Name = "useBuiltInDedupeCache")]
        public bool UseBuiltInDedupeCache { get; set; }

        [DataMember(Name = "persistBuiltInDedupeCachePath")]
        public string PersistBuiltInDedupeCachePath { get; set; }

        [DataMember(Name = "persistBuiltInDedupeCacheIntervalMinutes")]
        public uint PersistBuiltInDedupeCacheIntervalMinutes { get; set; }

        [DataMember(Name = "builtInDedupeCacheSize")]
        public ulong BuiltInDedupeCacheSize { get; set; }

        [DataMember(Name = "maxAzureStorageSize")]
        public ulong MaxAzureStorageSize { get; set; }

        [DataMember(Name = "port")]
        public ushort Port { get; set; }

        [DataMember(Name = "datastoreContainerName")]
        public string DatastoreContainerName { get; set; }

        [DataMember(Name = "builtInDedupeCacheLocationType")]
        public uint BuiltInDedupeCacheLocationType { get; set; }

        [DataMember(Name = "simpleFilesLocationType")]
        public uint SimpleFilesLocationType { get; set; }

        /// <summary>
        /// Creates a copy of current instance.
        /// </summary>
        /// <returns>New object with copy of the current values.</returns>
        public object Clone()
        {
            var serializer = new DataContractSerializer(this.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                stream.Seek(0, SeekOrigin.Begin);
                return (NasStorageConfiguration)serializer.ReadObject(stream);
            }
        }
    }
}
