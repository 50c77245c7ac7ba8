using System.Collections.Generic;
using Replay.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    /// <summary>
    /// Constant values related to the VFS system.
    /// </summary>
    public static class VfsConstants
    {
        /// <summary>
        /// The default local file path in which to put restored files.
        /// </summary>
        public const string DefaultFileRestorePath = @"C:\VFS";

        /// <summary>
        /// The SAS URL containing a URI to restore individual files expires after this many hours
        /// </summary>
        public const uint SharedFileAccessExpiryTimeHours = 24;

        /// <summary>
        /// Files uploaded to VFS as a direct result of user action (i.e. uploading a file to restore
        /// or a zip of a directory) go into this container.
        /// </summary>
        public const string FileUploadsContainerName = "file-uploads";

        /// <summary>
        /// Exposes a list of supported file systems.
        /// </summary>
        public static IEnumerable<FileSystemType> DetailedFileSystemCheckSupportedFileSystems =>
            new[] {FileSystemType.Ntfs};

        /// <summary>
        /// Maximum size limit for directory zip archive
        /// set limit to 10 GiB
        /// </summary>
        public const ulong DirectoryRestoreMaxSizeLimit = 1024L * 1024 * 1024 * 10;

        /// <summary>
        /// Concurrency check interval.
        /// </summary>
        public const int MonitorFileSystemsTimerIntervalMinutes = 1;
        /// <summary>
        /// How often file uploads are checked, in minutes.
        /// </summary>
        public const int MonitorFileUploadsTimerIntervalMinutes = 60;
        /// <summary>
        /// Upper bound on file system downloads that run at the same time.
        /// </summary>
        public const uint FileSystemDownloadsConcurrencyLimit = 3;
        /// <summary>
        /// Total cache budget for file system info, filled in chunks of the next size: 32 chunks of
        /// 1 MB.
        /// </summary>
        public const uint FileSystemInfoCacheLimit = 32 * 1024 * 1024; // 32 MB
        public const uint FileSystemInfoCacheChunkSize = 1 * 1024 * 1024;
        /// <summary>
        /// File data cache budget: 32 MB split into 4 MB chunks gives 8 chunks.
        /// </summary>
        public const uint FileSystemFileCacheLimit = 32 * 1024 * 1024; // 32 MB
        public const uint FileSystemFileCacheChunkSize = 4 * 1024 * 1024;
        /// <summary>
        /// Largest single read from a file stream while uploading, 28 MB.
        /// </summary>
        public const uint FileUploaderMaxFileStreamReadChunk = 28 * 1024 * 1024; // 28 MB
    }
}
