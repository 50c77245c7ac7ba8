/*
 * Maps a backup's storage layout of numbered segments, cores, agents and epochs to concrete paths,
 * and records what has been added to it. AddSegment returns a uint of the same type as the
 * segmentNumber parameter taken by AddVolumeImage and most path getters, which pair it with a core
 * id. Writing the segment core structure, completing a segment and completing the backup are each
 * addressed by segment number and core id and accept a CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Replay.Core.Contracts.Backup
{
    public interface IDiskLayoutHelper : IDiskHelper
    {
        string CreatedDirectory { get; set; }

        IEnumerable<BackupItemInfo> Segments { get; }

        /// <summary>
        /// The returned uint has the type of the segmentNumber parameter that AddVolumeImage and
        /// the path getters take.
        /// </summary>
        uint AddSegment(Guid coreId, IEnumerable<Guid> agentIds);

        void AddVolumeImage(uint segmentNumber, Guid coreId, Guid agentId, Guid volumeId, uint epochNumber, bool isIncomplete);

        /// <summary>
        /// coreId defaults to an empty Guid here and in GetItemInfos, where agentIds also defaults
        /// to null.
        /// </summary>
        IEnumerable<string> GetManifestPaths(Guid coreId = default(Guid));

        IEnumerable<BackupEpochItemInfo> GetItemInfos(Guid coreId = default(Guid), IEnumerable<Guid> agentIds = null);

        IEnumerable<Guid> GetAgentIds(uint segmentNumber, Guid coreId);

        string GetCoreInfoDirectoryPath(uint segmentNumber, Guid coreId);

        string GetMetadataFilePath(uint segmentNumber, Guid coreId);

        string GetDataFilePath(uint segmentNumber, Guid coreId);

        string GetSegmentEndPath(uint segmentNumber, Guid coreId);

        string GetEndPath(uint segmentNumber, Guid coreId);

        IEnumerable<string> GetEncryptionKeyIds(uint segmentNumber, Guid coreId);

        string GetCoreInfoKeysPath(uint segmentNumber, Guid coreId, string keyId);

        /// <summary>
        /// Epoch paths are keyed by segment, core, agent, tevoId and epoch number; the metadata,
        /// incomplete and directory getters below use the same key.
        /// </summary>
        string GetAgentEpochIndexPath(uint segmentNumber, Guid coreId, Guid agentId, Guid tevoId, uint epoch);

        /// <summary>
        /// Mount-index temporary locations are keyed by a backup id rather than by segment and
        /// core.
        /// </summary>
        string GetAgentVolumeMountIndexTempDirectory(Guid backupId);

        string GetAgentVolumeMountIndexTempPath(Guid backupId, Guid tevoId);

        string GetAgentEpochMetadataPath(uint segmentNumber, Guid coreId, Guid agentId, Guid tevoId, uint epoch);

        string GetAgentEpochIncompletePath(uint segmentNumber, Guid coreId, Guid agentId, Guid tevoId, uint epoch);

        /// <summary>
        /// Unlike the other epoch paths, this one takes a volumeId in the position that the others
        /// give to tevoId.
        /// </summary>
        string GetAgentEpochVolumeImageInfoPath(uint segmentNumber, Guid coreId, Guid agentId, Guid volumeId, uint epoch);

        string GetRecoveryPointMetadataEntryBinPath(uint segmentNumber, Guid coreId, Guid agentId, DateTime creationTime, Guid metadataEntryId);

        string GetRecoveryPointMetadataPath(uint segmentNumber, Guid coreId, Guid agentId, DateTime creationTime);

        string GetAgentEpochDirectory(uint segmentNumber, Guid coreId, Guid agentId, Guid tevoId, uint epoch);

        void PrepareBaseDirectory(Guid coreId, SegmentRecycleAction recycleAction);

        void DeleteCorruptedData(Guid coreId, IEnumerable<Guid> agentIds);

        void DeleteSegments(Guid coreId, IEnumerable<uint> segmentNumbers);

        void WriteSegmentCoreStructure(
            uint segmentNumber,
            Guid coreId,
            CancellationToken cancellationToken);

        /// <summary>
        /// Recovery-point metadata is tracked by creation time alone, and
        /// IsRecoveryPointMetadataInArchive queries by that same timestamp.
        /// </summary>
        void AddRecoveryPointMetadata(DateTime creationTime);

        bool IsRecoveryPointMetadataInArchive(DateTime creationTime);

        void CompleteSegment(
            uint segmentNumber,
            Guid coreId,
            CancellationToken cancellationToken);

        void CompleteBackup(
            uint segmentNumber,
            Guid coreId,
            CancellationToken cancellationToken);
    }
}
