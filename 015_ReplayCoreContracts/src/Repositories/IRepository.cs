using System;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;

namespace Replay.Core.Contracts.Repositories
{
    public interface IRepository : IDisposable
    {
        /// <summary>
        /// Fired whenever repository status has changed.
        /// </summary>
        event EventHandler<RepositoryStatusChangedEventArgs> RepositoryStatusChanged;

        /// <summary>
        /// Repository name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Unique repository ID.
        /// </summary>
        Guid Id { get; }

        ///<summary>
        /// On a filesystem the total storage capacity of the repository. This also includes data that was used previously.
        /// </summary>
        ulong TotalCapacity { get; }

        /// <summary>
        /// Available capacity for new data.
        /// </summary>
        ulong TotalAvailable { get; }

        /// <summary>
        /// Percent of repository free space.
        /// </summary>
        double PercentFreeSpace { get; }

        /// <summary>
        /// Percent of repository used space.
        /// </summary>
        double PercentUsedSpace { get; }

        /// <summary>
        /// Repository type
        /// </summary>
        RepositoryType RepositoryType { get; }

        /// <summary>
        /// Repository operation status.
        /// </summary>
        RepositoryStatus Status { get; }

        /// <summary>
        /// Exception that occurred executing latest repository operation and changed the status into error state.
        /// </summary>
        Exception ErrorDetails { get; }

        /// <summary>
        /// Repository statistics.
        /// </summary>
        RepositoryStats Statistics { get; }

        /// <summary>
        /// Indicates whether deduplication is enabled when storing data to this repository.
        /// </summary>
        bool EnableDedupe { get; }

        /// <summary>
        /// Indicates whether compression is enabled when storing data to this repository.
        /// </summary>
        bool EnableCompression { get; }

        /// <summary>
        /// Indicates whether the repository supports encryption.
        /// </summary>
        bool SupportsEncryption { get; }

        /// <summary>
        /// Indicates whether the repository is frozen and cannot be written to.
        /// </summary>
        bool IsFrozen { get; set; }
      
        /// <summary>
        /// Indicates whether the repository serves protection or replication only data.
        /// </summary>
        bool IsReplicationOnly { get; } 

        /// <summary>
        /// Gets detailed information about the repository.
        /// </summary>
        RepositoryInfo GetInfo();

        /// <summary>
        /// Gets some detailed information about the repository.
        /// </summary>
        RepositorySummaryInfo GetSummaryInfo();

        /// <summary>
        /// Execute a mount operation. If a progress callback is registered, it must be called with valid information,
        /// before the progress is reported.
        /// </summary>
        void Mount(MountRepositoryRequest jobRequest, ProgressCallback progress);

        /// <summary>
        /// Execute a mount operation.
        /// </summary>
        void Mount();

        /// <summary>
        /// Execute an unmount operation.
        /// </summary>
        void Unmount();

        /// <summary>
        /// Verifies whether the repository exists and conforms to the repository specification.
        /// </summary>
        void VerifyRepositoryLocations();

        /// <summary>
        /// Executes a detailed check of the repository file system.
        /// </summary>
        void VerifyRecoveryPointsFileSystem();

        /// <summary>
        /// Create a volume image builder. Depending on the underlying implementation, the builder might be limited
        /// in where it stores newly created block data. This should no matter to the caller.
        /// </summary>
        /// <param name="builderParameters">Initialization parameters for the builder</param>
        IImplementationDependentVolumeSnapshotBuilder CreateVolumeSnapshotBuilder(VolumeImageBuilderParameters builderParameters);

        /// <summary>
        /// Create a volume image builder that will always write blocks into the target volume without staging.
        /// </summary>
        /// <param name="builderParameters">Initialization parameters for the builder</param>
        IImplementationDependentVolumeSnapshotBuilderDirectToTarget CreateDirectToTargetVolumeSnapshotBuilder(VolumeImageBuilderParametersDirectToTarget builderParameters);

        /// <summary>
        /// Create a volume image raw builder. Depending on the underlying implementation, the builder might be limited
        /// in where it stores newly created block data. This should no matter to the caller.
        /// </summary>
        /// <param name="builderParameters">Initialization parameters for the builder</param>
        /// <param name="createInStagingArea">If <code>true</code>, the snapshot is created in the staging area to prevent 
        /// orphaned and dangling blocks to be visible in repository file system.</param>
        IImplementationDependentVolumeSnapshotRawBuilder CreateVolumeSnapshotRawBuilder(VolumeImageBuilderParameters builderParameters, bool createInStagingArea);

        /// <summary>
        /// Create a volume image builder for use with Oracle Backup volumes.
        /// </summary>
        /// <param name="builderParameters">Initialization parameters for the builder</param>
        /// <returns>The new volume snapshot builder.</returns>
        IImplementationDependentVolumeSnapshotBuilder CreateOracleRmanBackupSnapshotBuilder(Oracle.Rman.Backup.OracleRmanBackupBuilderParameters builderParameters);

        /// <summary>
        /// Get agent display name from repository specification.
        /// </summary>
        /// <param name="agentId">Agent id.</param>
        /// <returns>Agent display name.</returns>
        string GetAgentDisplayName(Guid agentId);

        /// <summary>
        /// Read custom metadata from repository stored in repository specification.
        /// </summary>
        /// <param name="agentId">Agent id</param>
        /// <param name="name">Custom metadata name, format should be "XXXProperty"</param>
        /// <typeparam name="T">Custom metadata type, current supported type</typeparam>
        T ReadAgentCustomMetadata<T>(Guid agentId, string name);

        /// <summary>
        /// Write custom metadata into repository .
        /// </summary>
        /// <param name="agentId">Agent id</param>
        /// <param name="name">Custom metadata name, format should be "XXXProperty"</param>
        /// <param name="value">Custom metadata value</param>
        /// <typeparam name="T">Custom metadata type, current supported type</typeparam>
        void WriteAgentCustomMetadata<T>(Guid agentId, string name, T value);

        /// <summary>
        /// Gets the collection of extent store IDs to minimally validate against locations.
        /// "Minimally" meaning that only locations that were already confirmed available once, and have not been
        /// placed offline or initialized, will be considered for validation.
        /// </summary>
        /// <param name="performFullCheck">
        /// Whether to perform full check.
        /// If a full check is performed, all locations are verified; otherwise, only locations that are known to have 
        /// been initialized successfully at some point, are verified.
        /// </param>
        System.Collections.Generic.IEnumerable<Guid> GetStoragesToCheck(bool performFullCheck);

        /// <summary>
        /// Causes this repository to re-read its configuration. 
        /// This is to be used on create/update/reload of repository.
        /// </summary>
        void UpdateConfiguration();
    }
}
