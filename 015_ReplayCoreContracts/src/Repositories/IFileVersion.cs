using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A single version of a file in a repository. Versions form a chain: each one is incremental
    /// to ParentVersion, and ChildVersions lists the versions built on top of it. Readers, writers
    /// and builders are all opened from this object. Writes through OpenForWrite change only this
    /// version, so child versions keep the old data. Created, Modified and MetadataModified track
    /// separate events, and only MetadataModified is described as fixed once the version exists.
    /// EncryptionKeyId is null when the data is not encrypted. RepositoryId matters when versions
    /// from several repositories are handled together.
    /// </summary>
    public interface IFileVersion : ICustomMetadata
    {
        /// <summary>
        /// Raised with plain EventArgs, so handlers learn only that this version changed, not what
        /// changed. Handlers should read the properties again rather than keep earlier values.
        /// StartDelete, Delete and writers all act on this object, so a handler may run while that
        /// work is still going on.
        /// </summary>
        event EventHandler<EventArgs> Updated;

        /// File version number
        ulong Number { get; }

        /// File version status
        FileVersionStatus Status { get; }

        /// Parent file version this version is incremental to.
        IFileVersion ParentVersion { get; }

        /// All file versions incremental to the current version.
        IEnumerable<IFileVersion> ChildVersions { get; }

        /// Created date of this file version.
        DateTimeOffset Created { get; }

        /// File version data last modified date. Considered as of end time of volume image protection, restore or file location relocation.
        DateTimeOffset Modified { get; }

        /// File version metadata modified date. Exclusive for replication/polling. Doesn't need locking since cannot be changed once the file version (block snapshot) is created
        DateTimeOffset MetadataModified { get; }

        /// Gets the size of the virtual disk (total capacity). That is, the size of the virtual disk as it would appear to the user on a raw disk without a file system.
        ulong TotalCapacity { get; }

        /// Gets the sum of the sizes of all blocks that belong to this file version an did not exist in the parent file version. 
        ulong VersionSize { get; }

        /// Indicates whether this file version data is compressed.
        bool IsCompressed { get; }

        /// Indicates whether this file version data is deduplicated.
        bool IsDeduplicated { get; }

        /// ODD Key Repository file key ID representing encryption of the file version data. Null is encryption is not used.
        string EncryptionKeyId { get; }

        /// Indicates which repository this file version belongs to. Applicable when in RPFS.
        Guid RepositoryId { get; }

        /// Opens a file version for read access.
        /// <returns>A newly opened read-only file version stream</returns>
        IFileVersionReader OpenForRead();

        /// Opens a file version for read access.
        /// <returns>A newly opened raw read-only file version stream</returns>
        IFileVersionRawReader OpenForRawRead();

        /// Opens a file version for read access.
        /// <returns>A newly opened raw read-only file version stream</returns>
        IFileVersionRawReader OpenForFullRawRead();

        /// Opens a file version for write access.
        /// <returns>A newly opened write-only file version stream</returns>
        IFileVersionWriter OpenForWrite();

        /// Opens a file version for read and write access.
        /// <returns>A newly opened read-write file version stream</returns>
        IFileVersionReaderWriter OpenForReadAndWrite();

        /// Create a new file version incremental to the current one.
        /// <returns>New builder object for the incremental file version</returns>
        IFileVersionBuilder CreateIncrementalVersion(FileVersionParameters parameters);

        /// Marks the file version and all its blocks for deletion and tracks the progress with Maintenance.
        Task StartDelete(CancellationToken cancellationToken, bool ignoreExceptions = false);

        /// Marks the file version and all its blocks for deletion and tracks the progress with Maintenance.
        void Delete(CancellationToken cancellationToken, bool ignoreExceptions);

        /// Returns a bitmap intended for replication and replica-polling purposes. The bits are marked as set for all blocks whose associated
        /// index entries are newer in this file version than in <code>olderFileVersion</code>. If, however, the file version data checksum calculation for either of
        /// the given version has failed, all blocks are returned back as dirty. If the file version are build directly to target, we cannot compare block change since it can be created randomly
        IBitmap GetChangedBlocksSince(IFileVersion olderFileVersion);

        ///<summary>
        /// Get the list of custom metadata keys of this file version.
        /// </summary>
        IEnumerable<string> GetCustomMetadataKeys();
    }
}
