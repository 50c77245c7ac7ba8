/*
 * Names of the directories and files that make up the on-disk layout of a backup under the
 * AABackup root, plus format strings for per-item directory names. The format strings take one
 * argument through string.Format. For example, EpochDirectoryFormat with 7 gives "Epoch_7", while
 * AgentDirectoryFormat and VolumeDirectoryFormat give the argument's text alone.
 */
namespace Replay.Core.Contracts.Backup
{
    public class BackupLayoutConstants
    {
        public const string RootDirectory = "AABackup";

        public const string IncrementalDirectory = "Incremental";

        public const string DataFileName = "datafile.bin";
        public const string MetadataFileName = "metadata.xml";
        public const string SegmentStructureFileName = "epochs.xml";

        public const string AgentsDirectory = "Agents";
        public const string AgentDirectoryFormat = "{0}";

        public const string VolumesDirectory = "Volumes";
        public const string VolumeDirectoryFormat = "{0}";

        public const string EpochDirectoryFormat = "Epoch_{0}";
        public const string IndexFileName = "index.bin";
        public const string IndexHeaderName = "index.hdr";
        public const string IndexVolumeInfoName = "index.vinf";

        public const string CoreInfoDirectory = "CoreInfo";
        public const string CoreKeysDirectory = "Keys";

        /// <summary>
        /// These three file names, together with PartialEpochSentryFileName, are separate
        /// constants, so each marker file has its own fixed name in the layout.
        /// </summary>
        public const string SegmentSentryFileName = "segment.end";
        public const string LastSegmentSentryFileName = "backup.end";
        public const string PartialEpochSentryFileName = "incomplete.epoch";

        public const string RecoveryPointMetadataDirectoryName = "rpmetadata";
        public const string RecoveryPointMetadataName = "rpmetadata.md";
    }
}
