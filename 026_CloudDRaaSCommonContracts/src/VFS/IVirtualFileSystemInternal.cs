using System;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    /// <summary>
    /// The internal interface for a VFS
    /// </summary>
    public interface IVirtualFileSystemInternal : IVirtualFileSystem, IDisposable
    {
        /// <summary>
        /// Tries the add download activity.
        /// </summary>
        /// <param name="downloadId">The download unique identifier.</param>
        /// <param name="entryName">Name of the activity / stream.</param>
        /// <returns>True if added, otherwise false.</returns>
        bool TryAddDownloadActivity(Guid downloadId, string entryName);

        /// <summary>
        /// Removes the download activity.
        /// </summary>
        /// <param name="downloadId">The download unique identifier.</param>
        void RemoveDownloadActivity(Guid downloadId);

        /// <summary>
        /// Opens the child file system.
        /// </summary>
        /// <param name="usageType">Type of the usage.</param>
        IVirtualFileSystem OpenChildFileSystem(VirtualFileSystemUsageType usageType);

        /// <summary>
        /// Logs the file system statistic.
        /// </summary>
        /// <param name="message">The statistics message.</param>
        void LogFileSystemStatistic(string message = null);
    }

    /// <summary>
    /// The usage type for a VFS.
    /// </summary>
    public enum VirtualFileSystemUsageType
    {
        /// <summary>
        /// Zero is the default for an unset value, so a file system opened without a stated usage
        /// reads as general use.
        /// </summary>
        General = 0,
        /// <summary>
        /// The upload usages pair a source (file or directory) with a target (block blob or file
        /// system); keep that pairing if members are added.
        /// </summary>
        UploadFileToBlockBlob = 1,
        UploadFileToFileSystem = 2,
        UploadDirectoryToBlob = 3,
        UploadDirectoryToFileSystem = 4
    }
}
