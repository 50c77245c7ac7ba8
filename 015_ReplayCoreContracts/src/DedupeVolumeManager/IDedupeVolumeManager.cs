namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    using Replay.Common.Contracts.Win32Api;
    using Replay.Core.Contracts.Events;

    /// <summary>
    /// This interface abstracts the dedupe volume manager (managed or native one).
    /// </summary>
    /// <remarks>Since actual implementation (native or managed one) might have different capabilities, not all methods might be supported depending on actual used implementation.</remarks>
    public interface IDedupeVolumeManager : IDisposable
    {
        #region Events and Delegates

        /// <summary>
        /// Raised when overlapping records are detected; handlers should be attached before
        /// Initialize.
        /// </summary>
        event EventHandler<OverlappedRecordsHaveBeenFoundEventArgs> OverlappedRecordsHaveBeenFoundEvent;

        #endregion Events and Delegates

        /// <summary>
        /// Check this before use; a non-Success code means the manager could not start, while
        /// IsFullyInitialized gives the overall ready state.
        /// </summary>
        DvmInitializationErrorCode InitializationStatus { get; }
        uint MaxFileSystems { get; }
        uint MaxFileNameLength { get; }
        /// <summary>
        /// KeySize is the dedupe key length and CryptographicKeySize the encryption key length;
        /// they are separate values.
        /// </summary>
        uint KeySize { get; }
        uint CryptographicKeySize { get; }
        uint MaxRecordSize { get; }
        /// <summary>
        /// Record operations on a volume pass a recordCount, which should not exceed this limit.
        /// </summary>
        uint MaxRecordsPerOperation { get; }
        uint DefaultDedupeCacheLines { get; }
        uint DefaultDedupeCacheAssociativity { get; }
        uint CacheEntrySize { get; }
        uint PendingIopCacheSize { get; }
        uint DedupeCacheEntries { get; }
        uint PendingIopCacheEntries { get; }
        DvmPerformanceLoggingSettings DefaultPerformanceLoggingSettings { get; }
        DvmPerformanceLoggingSettings PerformanceLoggingSettings { get; set; }

        bool IsFullyInitialized { get; }

        #region Methods  

        /// <summary>
        /// The short overload leaves pipelines, compressors, free list and memory-mapped I/O to the
        /// implementation.
        /// </summary>
        void Initialize(string metadataPath, string primaryCachePath, string secondaryCachePath, ulong dedupeCacheSize, int persistCacheMinutes, IWin32 win32);
        void Initialize(string metadataPath, string primaryCachePath, string secondaryCachePath, ulong dedupeCacheSize, int pipelines, int compressors, bool enableFreeList, bool enableMemoryMappedIo, int persistCacheMinutes, IWin32 win32);
        /// <summary>
        /// Changes cache paths and size without a full Initialize.
        /// </summary>
        void ReconfigureDedupCache(string metadataPath, string primaryCachePath, string secondaryCachePath, ulong dedupeCacheSize, IWin32 win32);

        void Terminate();

        /// <summary>
        /// forceCreation decides what happens when a file system already exists for the descriptor.
        /// </summary>
        void CreateFileSystem(FileSystemDescriptor descriptor, uint averageBytesPerRecord, uint bytesPerSector, ulong fileSystemSize, uint deviceId, Guid repositoryId, string label, bool forceCreation);
        /// <summary>
        /// The check runs as a Task and can be cancelled; progress arrives through the callback
        /// with the caller's state.
        /// </summary>
        System.Threading.Tasks.Task StartFileSystemCheck(FileSystemDescriptor descriptor, uint averageBytesPerRecord, uint bytesPerSector, string label, System.Threading.CancellationToken cancellationToken, Action<object, double> progressCallback, object state);

        bool FileSystemExists(FileSystemDescriptor descriptor);
        /// <summary>
        /// Returns flags; None means no problem was found.
        /// </summary>
        FileSystemCheckResults CheckFileSystemValid(FileSystemDescriptor descriptor);
        bool IsFileSystemUnmountedCleanly(FileSystemDescriptor descriptor);

        /// <summary>
        /// Mount opens an existing volume and Create makes a new one; both return the volume to
        /// use.
        /// </summary>
        IDedupeVolume Mount(VolumeDescriptor descriptor);

        /// <summary>
        /// Takes a byte volume id, so ids range from 0 to 255.
        /// </summary>
        void ClearCache(byte volumeId);
        IDedupeVolume Create(VolumeDescriptor descriptor);
        /// <summary>
        /// Diagnostic switches that work together with DumpLeaks.
        /// </summary>
        void SetupHeapDebugging(bool checkLeaks, bool validateHeap, bool validateHeapAggressively);
        void DumpLeaks();

        /// <summary>
        /// Forces writing of dedupe cula cache to disk.
        /// </summary>
        void PersistDedupeCache();

        /// <summary>
        /// Gets the changed dedupe cache lines since last cache persistence.
        /// </summary>
        /// <returns>Number of changed cache lines since last persistence.</returns>
        uint ChangedCacheLines();

        /// <summary>
        /// Sets the cache change threshold.
        /// </summary>
        /// <remarks>
        /// If number of modified cache lines exceeds specified threshold, forces dedupe cache persistence in background.
        /// </remarks>
        /// <param name="value">
        /// A new threshold.
        /// </param>
        void SetCacheChangeThreshold(uint value);

        #endregion
    }
}
